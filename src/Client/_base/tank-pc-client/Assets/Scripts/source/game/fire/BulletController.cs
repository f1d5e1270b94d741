/*
 * A pooled bullet that flies straight from where it was spawned to a fixed end point, then applies
 * the impact. SetEndPoint must be called after the bullet is placed. It stores the owner, end
 * point and optional target, turns the bullet toward the end point, measures the flight distance
 * and arms Update through isCheck. Update moves the bullet 200 units per second until the
 * travelled distance reaches that measure. EndFire then shows the hit effect, plays the hit sound,
 * notifies the target's animation controller and nearby hittable objects, and returns the bullet
 * to the pool.
 */
using UnityEngine;
using game_common;
using game.main;

public class BulletController : MonoBehaviour
{
    public bool isMainRoleFire;

    private GameObject targetObj;
    //击中目标的脚本
    private TankController mTargetTank;
    private Vector3 ptEnd;
    private Vector3 mDir;
    private bool isCheck;

    private float mDistance;
    private float mCurrentDistance;

    private uint mOwnerID;

    /// <summary>
    /// Runs each time the pool re-enables the bullet, so a reused bullet stays still until
    /// SetEndPoint arms it again.
    /// </summary>
    void OnEnable()
    {
        isCheck = false;
    }

    public void SetEndPoint(uint playerID, Vector3 pt, GameObject target)
    {
        mOwnerID = playerID;
        ptEnd = pt;
        targetObj = target;

        if (targetObj != null)
        {
            mTargetTank = targetObj.GetComponent<TankController>();
        }

        transform.LookAt(ptEnd);
        transform.rotation.SetLookRotation(ptEnd - transform.position);

        isCheck = true;

        // Measured from the current position, so the caller must place the bullet first. For
        // example, 100 units gives half a second of flight at 200 units per second, and 0 ends the
        // shot on the first Update.
        mDistance = Vector3.Distance(ptEnd, this.transform.position);
        this.mCurrentDistance = 0;

        //显示开炮特效
        if(CameraSmoothFollow.CheckShowEffect(ptEnd, target))
        {
            // The effect is skipped only when the target is a tank that is not visible; a null
            // target or a non-tank object still shows it.
            if ((mTargetTank == null) || mTargetTank.Visible)
            {
                GameObject gob = PoolManager.Instance.SpawnObject(PoolObjectType.FireEffect);
                gob.transform.position = this.transform.position;
                gob.transform.LookAt(ptEnd);
                EffectController ec = gob.GetComponent<EffectController>();
                ec.Play(null);
            }
        }
    }

    void Update()
    {
        if (isCheck)
        {
            float delta = Time.deltaTime * 200f;
            this.mCurrentDistance += delta;
            // The frame that reaches the distance does not move the bullet. EndFire works from
            // ptEnd, not from the bullet's own position, so the shortfall has no effect.
            if (this.mCurrentDistance >= this.mDistance)
            {
                EndFire();
            }
            else
            {
                //用世界坐标系方向计算位移
                this.transform.Translate(this.transform.forward * delta, Space.World);
            }
        }
    }

    void EndFire()
    {
        //显示击中特效
        if (CameraSmoothFollow.CheckShowEffect(ptEnd, targetObj))
        {
            if ((mTargetTank == null) || mTargetTank.Visible)
            {
                GameObject gob = PoolManager.Instance.SpawnObject(PoolObjectType.HitEffect);
                gob.transform.position = ptEnd;
                EffectController ec = gob.GetComponent<EffectController>();
                ec.Play(null);
            }
        }

        SoundManager.Instance.PlayHit(ptEnd);

        if (targetObj != null)
        {
            PlayerAnimationController animCtl = targetObj.GetComponent<PlayerAnimationController>();
            if (animCtl != null)
            {
                animCtl.OnReceive(mOwnerID);
            }
        }
        //检测目标木箱
        Collider[] cts = Physics.OverlapSphere(ptEnd, 5);
        foreach (Collider ct in cts)
        {
            // Unity's object-to-bool conversion skips colliders that have already been destroyed.
            if (ct)
            {
                ObjDestroy objd = ct.GetComponent<ObjDestroy>();
                if (objd != null)
                {
                    objd.OnHitPoint(ptEnd);
                    continue;
                }
                ObjOnHitController objhit = ct.GetComponent<ObjOnHitController>();
                if (objhit != null)
                {
                    objhit.OnHitHandler(ptEnd);
                    continue;
                }
                ObjOnCollisionController objCollision = ct.GetComponent<ObjOnCollisionController>();
                if (objCollision != null)
                {
                    objCollision.OnHitPoint(ptEnd);
                    continue;
                }
            }
        }
        // Returning the bullet to the pool is the last step; OnEnable clears its state when it is
        // spawned again.
        PoolManager.Instance.DespawnObject(gameObject, false);
    }
}
