using UnityEngine;

/// <summary>
/// Fill bullet and cool down
/// </summary>
public class FillBulletController : MonoBehaviour {

    [SerializeField] private Transform mBullet;

    /// <summary>
    /// 弹夹
    /// </summary>
    [SerializeField] private Transform mPushObj;

    private bool mIsCoolDown = false;

    //发炮冷却倒计时
    private float mCoolDownTimer = 0;

    //cool down
    private float mCoolDownTime = 2;

    void Start()
    {
        // The event is static, so the handler added here must be removed in OnDestroy.
        OnFireClick.CoolDownHandler += SetCoolDownTimeHandler;
    }

    void OnDestroy()
    {
        OnFireClick.CoolDownHandler -= SetCoolDownTimeHandler;
    }

    /// <summary>
    /// Only the time is kept and it replaces the default of 2; the fire flag is ignored.
    /// </summary>
    void SetCoolDownTimeHandler(float time,bool fire)
    {
        mCoolDownTime = time;
    }
}
