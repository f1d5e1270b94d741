/*
 * Builds the tank's aiming reticle, a camera-facing container holding near, far and cooldown quads
 * placed ahead of the fire point. UpdateSightPosition eases the container toward a target and
 * hides it when there is no target or the sniper view is on. UpdateSight grows the container with
 * the move and rotate rates, and HitAccurate turns that scale into a percentage. Cooldown progress
 * arrives through OnFireClick.OnCoolDown and is written to the cooldown material's _Progress.
 * Start must run first; both update methods return early until the far sight exists.
 */
using UnityEngine;

public class TankSightController : MonoBehaviour {
    private Transform mSightContainer;
    private Transform mSightFar;
    private Transform mSightNear;
    private Transform mSightCD;
    private Material mSightCDMaterial;
    private PlayerController mPlayerCtl;
    private float mProgress;
    private float mScaleSpeed = 8.0f;
    private float MaxMoveScale = 1.5f;
    private float MinMoveScale = 0.8f;
    private float _mCurrentScale = 0.8f;
    private Vector3 mDefaultLoaclPos = new Vector3(0f, 0.5f, 1.5f);
    /// <summary>
    /// The setter clamps the value to [0.8, 1.5] and applies it as a uniform scale to the
    /// container. The child quads scale with it.
    /// </summary>
    float mCurrentScale {
        get { return _mCurrentScale; }
        set {
            _mCurrentScale = value;
            if (_mCurrentScale > MaxMoveScale)
                _mCurrentScale = MaxMoveScale;
            else if (_mCurrentScale < MinMoveScale)
                _mCurrentScale = MinMoveScale;
            if (mSightContainer != null)
                mSightContainer.localScale = new Vector3(_mCurrentScale, _mCurrentScale, _mCurrentScale);
        }
    }
    /// <summary>
    /// Maps scale to accuracy with a ceiling. For example, 0.8 gives 100, 1.5 gives 0, and 1.15
    /// gives (1 - 0.35/0.7) * 100 = 50.
    /// </summary>
    public int HitAccurate {
        get {
            return Mathf.CeilToInt((1 - (mCurrentScale - MinMoveScale) / (MaxMoveScale - MinMoveScale)) * 100);
        }
    }

    void Start() {
        mPlayerCtl = GetComponent<PlayerController>();

        GameObject goSightContainer = new GameObject("TankSight");
        goSightContainer.AddComponent<CameraFacing>();
        mSightContainer = goSightContainer.transform;
        // A PlayerController with a tankFirePoint must be on the same object, or this line fails.
        mSightContainer.position = mPlayerCtl.tankFirePoint.TransformPoint(mDefaultLoaclPos);

        // The near dot keeps a fixed 0.225 scale. The far ring starts at MinMoveScale. The
        // cooldown quad is built at 0.7 size.
        CreateSight(out mSightNear, "TankSightNear", "Tank/sight_near", 1);
        mSightNear.localScale = new Vector3(0.225f, 0.225f, 0.225f);

        CreateSight(out mSightFar, "TankSightFar", "Tank/sight_far", 1);
        mSightFar.localScale = new Vector3(MinMoveScale, MinMoveScale, MinMoveScale);

        mSightCDMaterial = CreateSight(out mSightCD, "TankSightCD", "Tank/sight_cd", 0.7f);

        // This writes the backing field, not the property, so the container's own scale is not
        // touched here.
        _mCurrentScale = MinMoveScale;
        SetSightVisible(false);

        OnFireClick.OnCoolDown += FireCoolDownHandler;
        // The handler is called once with 0 to reset the material's progress. The subscription is
        // removed in OnDestroy.
        FireCoolDownHandler( 0 );
    }

    void OnDestroy() {
        OnFireClick.OnCoolDown -= FireCoolDownHandler;
    }

    /// <summary>
    /// Progress is stored even when the material is missing, so SetSightVisible can reapply it when
    /// the sight is shown again.
    /// </summary>
    void FireCoolDownHandler( float t ) {
        mProgress = t;
        if ( mSightCDMaterial != null ) {
            mSightCDMaterial.SetFloat( "_Progress", mProgress );
        }
    }

    /// <summary>
    /// 创建瞄准点
    /// </summary>
    /// <returns></returns>
    Material CreateSight(out Transform sight, string strName, string strPath, float size = 1) {
        // Builds a quad mesh of the given size and assigns the material loaded from Resources. It
        // parents the quad at the container's origin and returns that loaded material for later
        // _Progress updates.
        GameObject _mSight = new GameObject();
        MeshFilter mSightFilter = _mSight.AddComponent<MeshFilter>();
        mSightFilter.mesh = GameUtil.CreateMesh(size, size);

        Material mSightMat = Resources.Load<Material>(strPath);
        MeshRenderer mSightRenderer = _mSight.AddComponent<MeshRenderer>();
        mSightRenderer.material = mSightMat;

        sight = _mSight.transform;
        sight.name = strName;
        sight.parent = mSightContainer;
        sight.localPosition = Vector3.zero;

        return mSightMat;
    }

    /// <summary>
    /// The active state is changed only when it actually differs. Reactivating the sight pushes the
    /// last stored cooldown progress back to the material.
    /// </summary>
    void SetSightVisible(bool visible) {
        if (visible) {
            if (!mSightContainer.gameObject.activeSelf) {
                mSightContainer.gameObject.SetActive(true);
                FireCoolDownHandler( mProgress );
            }
        }
        else {
            if (mSightContainer.gameObject.activeSelf)
                mSightContainer.gameObject.SetActive(false);
        }
    }

    public void UpdateSightPosition(Vector3 toPos) {
        if (mSightFar == null)
            return;
        Vector3 fireCenter = mPlayerCtl.tankFirePoint.TransformPoint(mDefaultLoaclPos);
        // A zero vector means there is no target. In that case, and in sniper view, the sight
        // heads back to the fire center and is hidden.
        if (Mathf.Approximately(toPos.sqrMagnitude, 0f) || CameraSmoothFollow.Instance.IsSniper) {
            toPos = fireCenter;
            SetSightVisible(false);
        }
        else {
            SetSightVisible(true);
            Camera mainCamera = CameraSmoothFollow.GetMainCamera();
            // These lines shift toPos along the camera-to-target direction so its component on
            // that axis equals the fire center's. Only the position across the view changes, not
            // the depth along that line.
            Vector3 camNor = (mainCamera.transform.position - toPos);

            Vector3 projA = Vector3.Project(fireCenter, camNor);
            Vector3 projB = Vector3.Project(toPos, camNor);
            toPos += projA - projB;
        }

        // Eases toward the target by deltaTime * 10 of the remaining gap each frame, about 0.17 at
        // 60 fps.
        mSightContainer.position = Vector3.Lerp(mSightContainer.position, toPos, Time.deltaTime * 10);
    }

    /// <summary>
    /// 更新瞄准点大小
    /// </summary>
    public void UpdateSight(float moveRate, float rotateRate) {
        if (mSightFar == null)
            return;
        // The larger rate picks the target scale, and Lerp clamps it to [0, 1]. For example, rates
        // 0.2 and 0.5 give 0.8 + 0.5 * 0.7 = 1.15, which is then approached at deltaTime * 8 and
        // clamped by the setter.
        var desScale = Mathf.Lerp(MinMoveScale, MaxMoveScale, Mathf.Max(moveRate, rotateRate));
        mCurrentScale = Mathf.Lerp(mCurrentScale, desScale, Time.deltaTime * mScaleSpeed);
    }
}
