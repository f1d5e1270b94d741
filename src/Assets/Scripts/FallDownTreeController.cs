/*
 * Topples a tree away from a hit point by slerping its rotation each frame toward a target built
 * from the horizontal fall direction, with an interpolation factor that grows by 0.02 per frame.
 * Once the forward axis has turned more than 85 degrees from its forward at the moment of the hit,
 * it stops, marks the object static, spawns a pooled fall effect ten units along its up axis, and
 * returns itself to the pool four seconds later.
 */
using UnityEngine;

public class FallDownTreeController : MonoBehaviour
{
    Vector3 mFallDownDirection;
    Vector3 mCollierDirection = Vector3.zero;
    bool bFallDown = false;
    float mAcceleratedSpeed = 0.05f;

    public void OnHitPoint(Vector3 pos)
    {
        // The impact point is flattened to the tree's height, so the fall direction is horizontal
        // and points from the hit toward the trunk.
        pos.y = transform.position.y;
        mFallDownDirection = transform.position - pos;
        mCollierDirection = transform.forward;
        bFallDown = true;
        // Restarting the factor at 0.05 gives a repeated hit the same slow start.
        mAcceleratedSpeed = 0.05f; 
    }

    void Update()
    {
        if (bFallDown)
        {
            Quaternion lookAt = Quaternion.LookRotation(Vector3.up, mFallDownDirection);

            transform.rotation = Quaternion.Slerp(transform.rotation, lookAt, mAcceleratedSpeed * Time.deltaTime);
            float fFinalAngle = Vector3.Angle(mCollierDirection, transform.forward);
            if (fFinalAngle > 85)
            {
                bFallDown = false;
                this.gameObject.isStatic = true;
                Invoke("DestroyObjectEx", 4.0f);

                GameObject fallDownEffect = PoolManager.Instance.SpawnObject(PoolObjectType.TreeDownEffect);
                fallDownEffect.transform.position = this.transform.position + transform.up * 10;
                EffectController controller = fallDownEffect.GetComponent<EffectController>();
                controller.Play();
            }
            mAcceleratedSpeed += 0.02f;
        }
    }

    public void DestroyObjectEx()
    {
        PoolManager.Instance.DespawnObject(this.gameObject);
    }
}
