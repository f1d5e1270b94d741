/*
 * Leaves two wheel-track ribbons behind a tank. Start places four anchor points near the bottom of
 * the BoxCollider, two per side, and parents them to the tank. It also creates one TrailController
 * per side under a root object that every instance shares, found or created by name. Each Update,
 * a side adds a new section when its anchor midpoint has moved far enough since the last section;
 * otherwise it only ages the existing sections. Reset and Update do nothing until Start has
 * finished.
 */
using UnityEngine;

public class TankTrailController : MonoBehaviour {
    /// <summary>
    /// Shared by all instances and looked up by name first, so every tank's trails sit under one
    /// root at the world origin.
    /// </summary>
    private static GameObject msTrailObj;
    private static string TRAIL_NAME = "_WhellTrail";
    private TrailController mLeftWheelTrail;
    private Transform mLeftPos1;
    private Transform mLeftPos2;
    private Vector3 mLeftCurrentPos;
    private Vector3 mLeftLastPos;
    private TrailController mRightWheelTrail;
    private Transform mRightPos1;
    private Transform mRightPos2;
    private Vector3 mRightCurrentPos;
    private Vector3 mRightLastPos;
    private float mDesTime;
    private float mDistance;
    private bool mOpen;

    void Start() {
        if (msTrailObj == null) {
            msTrailObj = GameObject.Find( TRAIL_NAME );

            if ( msTrailObj == null ) {
                msTrailObj = new GameObject();
                msTrailObj.transform.name = TRAIL_NAME;
                msTrailObj.transform.parent = null;
                msTrailObj.transform.position = Vector3.zero;
                msTrailObj.transform.rotation = Quaternion.identity;
            }
        }

        mDesTime = 8.0f;
        mDistance = 1.0f;

        // A BoxCollider is required on this object. The anchor coordinates are computed in the
        // collider's local frame and then turned into world points.
        BoxCollider col = GetComponent<BoxCollider>();
        float colMin = col.center.y - col.size.y / 2;
        float colZ = col.center.z - col.size.y / 2;
        // Each side spans from its outer edge 20% of the width inward. For example, with width 2
        // and center.x 0, the left pair sits at -1 and -0.6 and the right pair at 0.6 and 1.
        float offsetX = col.size.x * 0.2f;

        Vector3 leftPos1 = transform.localToWorldMatrix.MultiplyPoint( new Vector3( col.center.x - col.size.x / 2,
            colMin, colZ ) );
        Vector3 leftPos2 = transform.localToWorldMatrix.MultiplyPoint( new Vector3( col.center.x - col.size.x / 2 + offsetX,
            colMin, colZ ) );
        Vector3 rightPos1 = transform.localToWorldMatrix.MultiplyPoint( new Vector3( col.center.x + col.size.x / 2 - offsetX,
            colMin, colZ ) );
        Vector3 rightPos2 = transform.localToWorldMatrix.MultiplyPoint( new Vector3( col.center.x + col.size.x / 2,
            colMin, colZ ) );

        // Anchors are parented to the tank so they follow it.
        mLeftPos1 = new GameObject().transform;
        mLeftPos1.parent = transform;
        mLeftPos1.name = "WheelTrail_left1";
        mLeftPos1.position = leftPos1;
        mLeftPos1.rotation = transform.rotation;

        mLeftPos2 = new GameObject().transform;
        mLeftPos2.parent = transform;
        mLeftPos2.name = "WheelTrail_left2";
        mLeftPos2.position = leftPos2;
        mLeftPos2.rotation = transform.rotation;

        mRightPos1 = new GameObject().transform;
        mRightPos1.parent = transform;
        mRightPos1.name = "WheelTrail_right1";
        mRightPos1.position = rightPos1;
        mRightPos1.rotation = transform.rotation;

        mRightPos2 = new GameObject().transform;
        mRightPos2.parent = transform;
        mRightPos2.name = "WheelTrail_right2";
        mRightPos2.position = rightPos2;
        mRightPos2.rotation = transform.rotation;

        // Trail objects sit under the root at the origin with identity rotation, not under the
        // tank. Section points therefore stay where they were recorded in world space.
        Transform leftTrail = new GameObject().transform;
        leftTrail.parent = msTrailObj.transform;
        leftTrail.name = "WheelTrailLeft";
        leftTrail.position = Vector3.zero;
        leftTrail.rotation = Quaternion.identity;
        mLeftWheelTrail = leftTrail.gameObject.AddComponent<TrailController>();

        Transform rightTrail = new GameObject().transform;
        rightTrail.parent = msTrailObj.transform;
        rightTrail.name = "WheelTrailRight";
        rightTrail.position = Vector3.zero;
        rightTrail.rotation = Quaternion.identity;
        mRightWheelTrail = rightTrail.gameObject.AddComponent<TrailController>();

        // Set only after all anchors and trails exist, so Update and Reset never touch null
        // references.
        mOpen = true;
    }

    public void Reset() {
        if (mOpen) {
            mLeftWheelTrail.ClearTrail();
            mRightWheelTrail.ClearTrail();
        }
    }

    void Update() {
        if (mOpen) {
            mLeftCurrentPos = (mLeftPos1.position + mLeftPos2.position) / 2;
            // The squared distance is compared with mDistance, so the threshold is 1 unit only
            // because 1 squared is 1. mLeftLastPos starts at zero, so the first frame adds a
            // section unless the anchors are within 1 unit of the origin.
            if ((mLeftCurrentPos - mLeftLastPos).sqrMagnitude >= mDistance) {
                // Each section lives mDesTime seconds, 8 here, before it fades out and is removed.
                mLeftWheelTrail.AddTrailSection(mLeftPos1.position, mLeftPos2.position, mDesTime);
                mLeftLastPos = mLeftCurrentPos;
                // A new section triggers a full mesh rebuild that also ages the sections. The else
                // branch only ages and recolors them.
                mLeftWheelTrail.UpdateTrail();
            }
            else {
                mLeftWheelTrail.UpdateTrailTime();
            }

            mRightCurrentPos = (mRightPos1.position + mRightPos2.position) / 2;
            if ((mRightCurrentPos - mRightLastPos).sqrMagnitude >= mDistance) {
                mRightWheelTrail.AddTrailSection(mRightPos1.position, mRightPos2.position, mDesTime);
                mRightLastPos = mRightCurrentPos;
                mRightWheelTrail.UpdateTrail();
            }
            else {
                mRightWheelTrail.UpdateTrailTime();
            }
        }
    }
}
