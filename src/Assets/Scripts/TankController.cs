/*
 * Base tank behaviour: stores per-player stats from DungeonPlayerInfo, turns them into speed
 * limits, and runs a fixed-step movement step (TankMove, then DoTankMove). That step accelerates
 * or decelerates, turns the hull base, lets the body model lag behind it, translates with
 * collision damping, and turns the turret. Movement input is a Vector3 whose x steers and whose y
 * drives forward or back. It maps to the nine TankCmd values through the static tables CmdStand
 * and MoveDirStand, which Init fills once and subclasses read. Server state updates arrive through
 * UpdateSyncData, which raises the static main-player event and plays death or reborn animations;
 * CheckEnterCenter reports entering and leaving the center zone over the network.
 */
using System;
using System.Collections;
using UnityEngine;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf;
using ProtoBuf.Net;

public class TankController : MonoBehaviour
{
    public DungeonPlayerInfo SyncPlayerInfo;
    public delegate void MainPlayerStateChange(int state);
    /// <summary>
    /// Raised from UpdateSyncData only for the main role, and only when its state changes, with the
    /// new state value.
    /// </summary>
    public static event MainPlayerStateChange OnMainPlayerStateChange;
    //temp define: for tank move action
    public enum TankCmd
    {
        CmdLeft = 0,
        CmdRight,
        CmdUp,
        CmdDown,
        CmdLeftUp,
        CmdRightUp,
        CmdLeftDown,
        CmdRightDown,
        CmdStop,
    }
    /// <summary>
    /// Indexed by TankCmd value; the last entry has no matching enum member.
    /// </summary>
    protected string[] strCmdName =
    {
        "CmdLeft",
        "CmdRight",
        "CmdUp",
        "CmdDown",
        "CmdLeftUp",
        "CmdRightUp",
        "CmdLeftDown",
        "CmdRightDown",
        "CmdStop",
        "CmdError"
    };

    /// <summary>
    /// Row and column indices into CmdStand: left/up share 0, middle is 1, right/down share 2.
    /// </summary>
    public static int AxLeft = 0, AxMid = 1, AxRight = 2;
    public static int AxUp = 0, AxDown = 2;
    /// <summary>
    /// Indexed [horizontal, vertical]; filled by Init.
    /// </summary>
    public static TankCmd[,] CmdStand = new TankCmd[3, 3];
    /// <summary>
    /// Ten slots, of which Init fills 0 to 8 (8 is zero); slot 9 stays zero.
    /// </summary>
    public static Vector3[] MoveDirStand = new Vector3[10];
    protected static bool sStaticInited = false;

    public static uint StateNormal = 0, StateDead = 1;
    private GameObject mTankBody;
    private GameObject mTankTower;
    private GameObject mTankWheel;
    protected Transform mCacheTransform;

    public uint PlayerId;

    /// <summary>
    /// Current speeds, ramped up and down in DoTankMove and capped by MaxRotateSpeed and
    /// MaxMoveSpeed.
    /// </summary>
    protected float RotateSpeed = 0;
    protected float MoveSpeed = 0;
    protected float mMaxRotateSpeed = 50;
    protected float MaxMoveSpeed = 5;
    protected float TowerRotateSpeed = 10;

    protected float mViewDistance;
    /// <summary>
    /// Kept in step by the ViewDistance setter; it is never written on its own.
    /// </summary>
    protected float mSqrViewDistance;
    protected float MaxFireCooldown;
    protected int MultipleFire;
    protected bool mVisible = true;
    protected int m_iState = 0;
    protected bool bEnableMove = true;

    protected Vector3 mLastMoveDir = Vector3.zero;
    public uint Camp = 0;
    protected GameObject mAimedTarget = null;
    /// <summary>
    /// When non-zero, MovePosition damps movement and DoTankMove stops turning the hull base;
    /// Reborn and ResetCollision clear it, and SyncTankController overwrites it from sync records.
    /// </summary>
    protected int mCollisionCount = 0;
    /// <summary>
    /// Compared with the movement direction in MovePosition to pick the damping factor.
    /// </summary>
    protected Vector3 mTriggerDirection = Vector3.zero;
    protected PlayerController mPlayerCtl;
    /// <summary>
    /// Last center-zone state sent, so CheckEnterCenter sends messages only on a change.
    /// </summary>
    protected bool mIsEnterCenterFlag = false;    

    /// <summary>
    /// Runs its body once per process because of sStaticInited. In MoveDirStand, x is left/right
    /// and y is up/down (the same layout DoTankMove reads); diagonals are normalized, so (-1, 1)
    /// becomes about (-0.707, 0.707).
    /// </summary>
    protected static void Init()
    {
        if (!sStaticInited)
        {
            sStaticInited = true;
            CmdStand[AxLeft, AxUp] = TankCmd.CmdLeftUp;
            CmdStand[AxLeft, AxMid] = TankCmd.CmdLeft;
            CmdStand[AxLeft, AxDown] = TankCmd.CmdLeftDown;
            CmdStand[AxMid, AxUp] = TankCmd.CmdUp;
            CmdStand[AxMid, AxMid] = TankCmd.CmdStop;
            CmdStand[AxMid, AxDown] = TankCmd.CmdDown;
            CmdStand[AxRight, AxUp] = TankCmd.CmdRightUp;
            CmdStand[AxRight, AxMid] = TankCmd.CmdRight;
            CmdStand[AxRight, AxDown] = TankCmd.CmdRightDown;
            MoveDirStand[0] = Vector3.left;
            MoveDirStand[1] = Vector3.right;
            MoveDirStand[2] = Vector3.up;
            MoveDirStand[3] = Vector3.down;
            Vector3 dir = Vector3.zero;
            dir.x = -1;
            dir.y = 1;
            dir.Normalize();
            MoveDirStand[4] = dir;
            dir.x = 1;
            dir.y = 1;
            dir.Normalize();
            MoveDirStand[5] = dir;
            dir.x = -1;
            dir.y = -1;
            dir.Normalize();
            MoveDirStand[6] = dir;
            dir.x = 1;
            dir.y = -1;
            dir.Normalize();
            MoveDirStand[7] = dir;
            MoveDirStand[8] = Vector3.zero;
        }
    }
    /// <summary>
    /// Looked up on first access from the PlayerController on this object, then cached; the same
    /// holds for TankTower and TankWheel.
    /// </summary>
    public GameObject TankBody
    {
        get
        {
            if (mTankBody == null)
            {
                mTankBody = playerCtl.tankBody.gameObject;
            }
            return mTankBody;
        }
    }
    public GameObject TankTower
    {
        get
        {
            if (mTankTower == null)
            {
                mTankTower = playerCtl.tankHead.gameObject;
            }
            return mTankTower;
        }
    }
    public GameObject TankWheel
    {
        get
        {
            if (mTankWheel == null)
            {
                mTankWheel = playerCtl.tankTrack.gameObject;
            }
            return mTankWheel;
        }
    }
    /// <summary>
    /// GetComponent runs until a PlayerController is found; once found it is cached.
    /// </summary>
    public PlayerController playerCtl
    {
        get
        {
            if (mPlayerCtl == null)
            {
                mPlayerCtl = GetComponent<PlayerController>();
            }
            return mPlayerCtl;
        }
    }
    protected virtual float MaxRotateSpeed
    {
        get
        {
            return mMaxRotateSpeed;
        }
        set
        {
            mMaxRotateSpeed = value;
        }
    }

    public bool Visible
    {
        get
        {
            return mVisible;
        }
    }

    public float ViewDistance 
    { 
        get
        { 
            return mViewDistance;
        }
        set
        {
            mViewDistance = value;
            // Squared once here so distance checks can compare against squared magnitudes.
            mSqrViewDistance = mViewDistance * mViewDistance;
        }
    }

    public float SqrViewDistance
    {
        get
        {
            return mSqrViewDistance;
        }
    }

    public float MaxFireCooldownTime
    {
        get
        {
            return MaxFireCooldown;
        }
    }
    public int MultipleFireNum
    { 
        get
        {
            return MultipleFire;
        }
    }

    public int State
    {
        get
        {
            return m_iState;
        }
    }

    public bool isDead
    {
        get
        {
            return m_iState == StateDead;
        }
    }

    public bool isEnemy
    {
        get
        {
            return (Camp != PlayerData.instance.myCamp);
        }
    }

    public int CollisionCount
    {
        get { return mCollisionCount; }
    }

    protected virtual void Awake()
    {
        mCacheTransform = transform;
    }

    public void InitTankData(DungeonPlayerInfo info)
    {
        Camp = info.camp;
        m_iState = info.state;
        SyncPlayerInfo = info;
        PlayerId = info.player_id;
        TankData data = info.tankdata;       
        // Speed is (speed_move + 1500) / 1000, and half of any excess above 9 is kept. For
        // example, 6000 gives 7.5; 10000 gives 11.5, which becomes 9 + 1.25 = 10.25.
        MaxMoveSpeed = (data.speed_move + 1500) * 0.001f;
        if (MaxMoveSpeed > 9)
        {
            MaxMoveSpeed = 9 + (MaxMoveSpeed - 9)*0.5f;
        }
        // Goes through the virtual property, so a subclass override of the setter applies here.
        MaxRotateSpeed = data.rotation_body * 1.5f;
        TowerRotateSpeed = data.rotation_turret * 0.03f;        
        MaxFireCooldown = data.reload_cd * 0.001f;
        ViewDistance = 150;
        // Only types 7 and 10 set MultipleFire; any other type leaves the previous value, which is
        // 0 on a new tank.
        if (data.type == 7 || data.type == 10)
        {
            MultipleFire = 2;
        }
        // The main role also pushes its reload time to the fire button's cooldown handler.
        if (playerCtl.isMainRole && OnFireClick.CoolDownHandler != null)
        {
            OnFireClick.CoolDownHandler(MaxFireCooldown, false);
        }
    }

    public void Reborn()
    {
        mCollisionCount = 0;        
    }

    public void SetTankVisible(bool value)
    {
        if (mVisible != value)
        {
            mVisible = value;
            playerCtl.SetVisible(mVisible);
        }
    }

    /// <summary>
    /// Yields once through WaitForSeconds(0) before it reads the animation component and plays the
    /// pose for the current state.
    /// </summary>
    public IEnumerator InitStateEffect()
    {
        yield return new WaitForSeconds(0);
        PlayerAnimationController animation = GetComponent<PlayerAnimationController>();
        if (m_iState == StateDead)
        {
            animation.OnDead(false);
        }
        else
        {
            animation.OnReborn();
        }       
        OnStateChange();
    }

    public bool UpdateSyncData(DungeonPlayerInfo kInfo)
    {
        // InitTankData overwrites m_iState, so the old state must be saved first to detect a
        // change.
        int ipreState = m_iState;
        InitTankData(kInfo);
        if (m_iState != ipreState)
        {            
            if (playerCtl.isMainRole)
            {
                if (OnMainPlayerStateChange != null)
                {
                    OnMainPlayerStateChange(kInfo.state);                    
                }
                if (kInfo.state == StateDead)
                {                    
                    CameraSmoothFollow.Instance.ClearSniper();
                }
            }
            m_iState = kInfo.state;
            OnStateChange();
            PlayerAnimationController body = GetComponent<PlayerAnimationController>();
            if (kInfo.state == StateDead)
            {
                body.OnDead(Visible);       
            }
            else
            {
                body.OnReborn();
                Reborn();
                // Returns true only when the state changed to something other than dead; a death
                // or an unchanged state returns false.
                return true;
            }
        }
        return false;
    }

    private void DoTankMove(Vector3 offset)
    {
        // Uses the fixed logic frame time instead of Time.deltaTime, so each call moves the same
        // amount whatever the render rate.
        float deltaTime = DungeonManager.LogicFrameTime;

        // No input: stop at once if there was no earlier direction; otherwise lose 5 turn and 0.1
        // move speed per call and keep coasting along mLastMoveDir until both speeds reach zero.
        if (offset.sqrMagnitude < 0.01f)
        {
            playerCtl.PlayStop();
            if (mLastMoveDir.sqrMagnitude < 0.01f)
            {
                StopTank(deltaTime);
                return;
            }
            else
            {
                RotateSpeed -= 5;
                MoveSpeed -= 0.1f;
                if (MoveSpeed <= 0 && RotateSpeed <= 0)
                {
                    StopTank(deltaTime);
                    return;
                }                
                if (MoveSpeed < 0)
                {                    
                    MoveSpeed = 0;
                }
                if (RotateSpeed < 0)
                {
                    RotateSpeed = 0;
                }
                offset = mLastMoveDir;
            }
        }
        else
        {
            // Input: gain 10 turn and 0.1 move speed per call up to the caps; PlayStart fires on
            // every call that hits the move cap while going forward.
            mLastMoveDir = offset;
            RotateSpeed += 10;
            MoveSpeed += 0.1f;
            if (RotateSpeed > MaxRotateSpeed)
            {
                RotateSpeed = MaxRotateSpeed;
            }
            if (MoveSpeed > MaxMoveSpeed)
            {
                MoveSpeed = MaxMoveSpeed;
                if (offset.y > 0)
                {
                    playerCtl.PlayStart();
                }
            }
        }
        if (offset.y < 0)
        {
            //偶向修正
            offset.x = -offset.x;
        }
        Transform tBase = base.transform;
        Transform tModel = TankBody.transform;
        // Compares the body model's forward with the base's forward: the sign of cross.y tells
        // which side the body is on, and a dot above 0.97 means within about 14 degrees.
        Vector3 eulerAngles = tModel.TransformDirection(Vector3.forward);
        Vector3 baseAngles = tBase.TransformDirection(Vector3.forward);
        Vector3 cross = Vector3.Cross(eulerAngles, baseAngles);
        if (Mathf.Abs(offset.x) > 0.1f)
        {
            // The hull base turns only while there are no collisions; the body model below still
            // turns.
            if (mCollisionCount <= 0)
            {
                base.transform.Rotate(0, offset.x * deltaTime * RotateSpeed,0);
            }            
            if (offset.x > 0)
            {                
                // The body model turns at a fixed rate of 10 degrees per second times the input,
                // only while it has not swung past the base on that side or is still within about
                // 14 degrees of it.
                if (cross.y > 0 || Vector3.Dot(eulerAngles,baseAngles) > 0.97f)
                {
                    tModel.transform.Rotate(0, offset.x * deltaTime * 10.0f, 0);
                }                
            }
            else
            {
                if (cross.y < 0 || Vector3.Dot(eulerAngles, baseAngles) > 0.97f)
                {
                    tModel.transform.Rotate(0, offset.x * deltaTime * 10.0f, 0);
                }                
            }
        }
        else
        {
            // Without steering, the body model turns back toward the base at 10 degrees per second
            // until the two are within about 2.6 degrees (dot 0.999).
            if (Vector3.Dot(eulerAngles,baseAngles) < 0.999f)
            {
                if (cross.y > 0)
                {
                    tModel.transform.Rotate(0, 1 * deltaTime * 10.0f, 0); 
                }
                else
                {
                    tModel.transform.Rotate(0, -1 * deltaTime * 10.0f, 0);
                }
            }
        }
        Vector3 m = new Vector3(0, 0, offset.y);
        // Reverse runs at 70% speed; for example, MoveSpeed 5 with y = -1 moves at 3.5 per second
        // along local z.
        float speed = (offset.y < 0) ? MoveSpeed * 0.7f : MoveSpeed;
        m *= deltaTime * speed;
        MovePosition(m);
        playerCtl.UpdateTrackAnim(speed, offset.y);
        MoveTower(deltaTime);
    }

    public void TankMove(Vector3 offset)
    {
        DoTankMove(offset);
        //then update the camera position
        if (CameraSmoothFollow.Instance != null && CameraSmoothFollow.Instance.TargetTank == this)
        {
            float deltaTime = DungeonManager.LogicFrameTime;         
            CameraSmoothFollow.Instance.Follow(deltaTime);
        }
    }

    protected void StopTank(float deltaTime)
    {
        // Clears speed and the remembered direction, so the next zero input stops at once instead
        // of coasting; the turret still turns toward its aim.
        RotateSpeed = 0;
        MoveSpeed = 0;
        mLastMoveDir = Vector3.zero;
        MoveTower(deltaTime);
        
        if (playerCtl.isMainRole)
        {
            SoundManager.Instance.StopMove();
        }
    }

    protected void MoveTower(float deltaTime)
    {
        // The turret faces the aimed target flattened to the horizontal, or the hull forward when
        // there is no target or when the main role is in sniper view.
        Vector3 direction;
        
        if (mAimedTarget != null)
        {
            
            if (playerCtl.isMainRole && CameraSmoothFollow.Instance.IsSniper)
            {
                direction = this.transform.forward;
            }
            else
            {
                direction = mAimedTarget.transform.position - TankTower.transform.position;
                direction.y = 0;
                direction.Normalize();                
            }
        }
        else
        {
            direction = this.transform.forward;            
        }
        
        Quaternion quat = Quaternion.LookRotation(direction);

        // Lerp factor is deltaTime times TowerRotateSpeed (rotation_turret × 0.03). For example,
        // 500 gives 15, and a 0.05 s frame gives 0.75 of the remaining turn.
        TankTower.transform.rotation = Quaternion.Lerp(TankTower.transform.rotation, quat, deltaTime * TowerRotateSpeed);
    }

    protected void MovePosition(Vector3 offset)
    {
        Vector3 target_directionn = this.transform.TransformDirection(offset);
        target_directionn.Normalize();
        // While colliding, movement toward the collision direction is cut to 0.5% and any other
        // direction to 30%; bEnableMove records whether movement is undamped.
        if (mCollisionCount != 0)
        {
            bEnableMove = false;
            if (Vector3.Dot(target_directionn, mTriggerDirection) > 0)
            {
                offset *= 0.005f;
            }
            else
            {
                offset *= 0.3f;
            }
        }
        else
        {
            bEnableMove = true;
        }
        
        base.transform.Translate(offset);
        playerCtl.PlayMove();
    }

    /// <summary>
    /// Normalizes offset in place, snaps each axis to -1, 0 or 1 at ±0.4, and normalizes again. For
    /// example, (0.6, 0.8) becomes (0.707, 0.707) with CmdRightUp. A zero vector stays zero and
    /// gives CmdStop.
    /// </summary>
    public static TankCmd NormalizeMoveDir(ref Vector3 offset)
    {
        offset.Normalize();
        int iaxl = 0, iaxu = 0;
        if (offset.x > 0.4f)
        {
            offset.x = 1;
            iaxl = AxRight;
        }
        else if(offset.x < -0.4f)
        {
            offset.x = -1;
            iaxl = AxLeft;
        }
        else
        {
            offset.x = 0;
            iaxl = AxMid;
        }

        if (offset.y > 0.4f)
        {
            offset.y = 1; 
            iaxu = AxUp;
        }
        else if (offset.y < -0.4f)
        {
            offset.y = -1; 
            iaxu = AxDown;
        }
        else
        {
            offset.y = 0;  
            iaxu = AxMid;
        }

        offset.Normalize();
        return CmdStand[iaxl, iaxu];
    }

    protected void OnCollisionStay(Collision collision)
    {
        GameObject go = collision.gameObject;
        int layer = go.layer;
        // Each physics contact callback with a layer-10 object cuts move speed by 10%, so a long
        // contact slows the tank quickly.
        if (layer == 10)
        {
            MoveSpeed = MoveSpeed * 0.9f;
        }
    }

    public virtual void ResetCollision()
    {
        mCollisionCount = 0;
    }

    public virtual void OnHitted(GameObject hitman, uint attackID, uint hitType)
    {
        playerCtl.OnHitted(attackID, hitType);
    }

    /// <summary>
    /// Empty hook called after a state change from UpdateSyncData and InitStateEffect.
    /// </summary>
    public virtual void OnStateChange()
    {
    }

    /// <summary>
    /// Does nothing without a CenterFlag instance; otherwise it sends enter or leave only when the
    /// position's zone state differs from the last one sent.
    /// </summary>
    protected void CheckEnterCenter()
    {
        if (CenterFlag.Instance == null)
        {
            return;
        }
        if (CenterFlag.Instance.EnterCenter(mCacheTransform.position))
        {
            if (!mIsEnterCenterFlag)
            {
                mIsEnterCenterFlag = true;
                MsgEnterBaseRange msg = new MsgEnterBaseRange();
                msg.uid = this.PlayerId;
                OzTcpClient.instance.SendMsg(msg);
            }
        }
        else
        {
            if (mIsEnterCenterFlag)
            {
                mIsEnterCenterFlag = false;
                MsgLeaveBaseRange msg = new MsgLeaveBaseRange();
                msg.uid = this.PlayerId;
                OzTcpClient.instance.SendMsg(msg);
            }
        }
    }
}
