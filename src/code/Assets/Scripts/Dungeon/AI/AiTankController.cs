/*
 * Drives an AI tank on top of TankController: Update ticks the current AiState, the states call
 * UpdateTank with a steering command, and UpdateTank steps the tank once per elapsed game frame
 * and sends a frame-sync message when something worth reporting changed. Query helpers cast three
 * rays from the body's front edge (CheckDir, CheckPath) or scan GameController's tank, item and
 * road point collections. Fire only arms a shot; the next UpdateTank fires and reports it. Update
 * does nothing until OnStateChange creates the first state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using OzNet;
using OzNet.Client;
using game_common.net_msg;

using Sim2;

public class AiTankController : TankController
{

    /// <summary>
    /// Frame of the last processed move; 0 means no move since the last OnStateChange, and
    /// UpdateTank then takes a single first step.
    /// </summary>
    private uint mLastMoveFrame = 0;
    /// <summary>
    /// Frame of the last sent sync, used to force periodic syncs while moving.
    /// </summary>
    private uint mLastSyncFrame = 0;
    /// <summary>
    /// Set by Fire, then consumed and cleared by the next UpdateTank.
    /// </summary>
    private bool mOnFire = false;
    /// <summary>
    /// Collision count last sent; any difference from mCollisionCount forces a sync.
    /// </summary>
    private int mLastCollideCount = 0;
    private TankCmd mLastCmd = TankCmd.CmdStop;


    /// <summary>
    /// Counts down in Update; a shot is allowed once it drops below zero.
    /// </summary>
    private float mFireCooldown = 0.0f;

    /// <summary>
    /// Id of a drop item picked up since the last sync; nonzero forces a sync and is cleared once
    /// sent.
    /// </summary>
    private uint mPickItemId = 0;

    private GameObject mLastAimedTarget = null;

    /// <summary>
    /// Min/max pairs fed to Random.Range by the states: search range in units, then search
    /// interval, run time and idle time in seconds.
    /// </summary>
    private Vector2 m_vSearchRange = new Vector2(30.0f, 80.0f);
    private float m_fFireWait = 1.0f;
    private Vector2 m_vSearchTargetTime = new Vector2(2.0f, 4.0f);

    private Vector2 m_vRunTime = new Vector3( 3.0f,5.0f);
    private Vector2 m_vIdleTime = new Vector3(3.0f, 5.0f);
    
    /// <summary>
    /// Set in Start to 0.6 of the body collider's x and z size; used as the sideways and forward
    /// offsets of the ray origins in CheckDir and CheckPath.
    /// </summary>
    private float m_fBodyWidth = 0.0f;
    private float m_fBodyHeight = 0.0f;

    /// <summary>
    /// Copy of the current state's name, refreshed on every Update.
    /// </summary>
    public string StateName;

    //攻击我的敌人也攻击 默认是true
    public bool ShotEnemy = true;

    /// <summary>
    /// Current AI state; null until OnStateChange assigns one.
    /// </summary>
    private AiState m_kState = null;

    public Vector2 SearchRange { get { return m_vSearchRange; } }
    public float FireWait { get { return m_fFireWait; } set { m_fFireWait = value; } }
    public Vector2 SearchTargetTime { get { return m_vSearchTargetTime; } }
    public Vector2 RunTime { get { return m_vRunTime; } }
    public Vector2 IdleTime { get { return m_vIdleTime; } }

    public GameObject AimedTarget { get { return mAimedTarget; } set { mAimedTarget = value; } }

    public float BodyWith { get { return m_fBodyWidth; } }
    public float BodyHeight { get { return m_fBodyHeight; } }

    private FireBulletController fireBulletCtl;

    /// <summary>
    /// Reads the body collider through PlayerController.tankBody; before this runs, the body
    /// offsets are zero and the ray origins in CheckDir and CheckPath sit on the tank's centre.
    /// </summary>
    void Start()
    {
        m_kState   = null;
        mFireCooldown = 0.0f;

        fireBulletCtl = GetComponentInChildren<FireBulletController>();

        PlayerController ctl = GetComponent<PlayerController>();
        BoxCollider tank_collider = ctl.tankBody.GetComponent<BoxCollider>();

        m_fBodyWidth = tank_collider.size.x*0.6f;
        m_fBodyHeight = tank_collider.size.z*0.6f;
    }

    /// <summary>
    /// Camp 0 counts as no side, so two camp-0 tanks may fight, while a hit from a tank of the same
    /// nonzero camp is ignored. With ShotEnemy off, no state change happens.
    /// </summary>
    public AiState CreateOnHitState(GameObject hitman)
    {
        AiTankController ai = this;
        TankController ctl = hitman.GetComponent<TankController>();
        if (ai.Camp!=0 && ai.Camp == ctl.Camp) return null;
        
        if(ai.ShotEnemy)
        {
            AiAttackState state = new AiAttackState();
            state.Init(gameObject, hitman);
            return state;
        }
        return null;
    }


    //创建巡逻
    public AiState CreatePatrolState()
    {
        // Makes the same choice as the end of a patrol idle: in team battles, when over 50 units
        // from the road centre with a reachable road point, follow the road; otherwise patrol.
        BattleType battleType = DungeonManager.instance.BattleType;
        if (battleType == BattleType.TEAM)
        {
            Vector3 vEndPoint = GameController.instance.RoadCenter;
            Vector3 vSelfPoint = gameObject.transform.position;
            float fDist = (vEndPoint - vSelfPoint).magnitude;
            if (fDist > 50.0f)
            {
                GameObject roadPoint = FindRoad();
                if (roadPoint != null)
                {
                    AiOnTheRoadState state = new AiOnTheRoadState();
                    state.Init(gameObject, roadPoint);
                    return state;
                }
            }
        }
        AiPatrolState retState = new AiPatrolState();
        retState.Init(gameObject);
        return retState;
    }

    /// <summary>
    /// Returns how far the tank could travel along vDir before its front hits something. The
    /// transform is turned to vDir to place three ray origins on the front edge (left corner, right
    /// corner, centre) at height 0.5, then restored. Rays ignore layers 8 and 13. Only when all
    /// three rays hit is the nearest distance used, so hits at 12, 8 and 20 give 8; if any ray
    /// misses, 1000000 is returned.
    /// </summary>
    public float CheckDir(Vector3 vDir)
    {
        Vector3 vOldPos = transform.position;
        Vector3 vOldDir = transform.forward;

        transform.forward = vDir;

        //顶点
        Vector3 vPointLeft = Vector3.zero;
        vPointLeft.x -= m_fBodyWidth;
        vPointLeft.z += m_fBodyHeight;
        vPointLeft = transform.TransformPoint(vPointLeft);
        vPointLeft.y = 0.5f;
        Vector3 vPointRight = Vector3.zero;
        vPointRight.x += m_fBodyWidth;
        vPointRight.z += m_fBodyHeight;
        vPointRight = transform.TransformPoint(vPointRight);
        vPointRight.y = 0.5f;
        Vector3 vPointCenter = Vector3.zero;
        vPointCenter.z += m_fBodyHeight;
        vPointCenter = transform.TransformPoint(vPointCenter);
        vPointCenter.y = 0.5f;
        RaycastHit hit1, hit2, hit3;
        bool bResult = true;
        LayerMask mask = (1 << 8) | (1 << 13);
        mask = ~mask;
        float fDis = 1000000.0f;
        bResult = Physics.Raycast(vPointLeft, vDir, out hit1, 1000.0f, mask);
        bResult &= Physics.Raycast(vPointRight, vDir, out hit2, 1000.0f, mask);
        bResult &= Physics.Raycast(vPointCenter, vDir, out hit3, 1000.0f, mask);
        if (bResult == true)
        {
            RaycastHit choose_hit = hit1;
            if (hit2.distance < choose_hit.distance)
            {
                choose_hit = hit2;
            }
            if (hit3.distance < choose_hit.distance)
            {
                choose_hit = hit3;
            }
            fDis = choose_hit.distance;
        }
        transform.position = vOldPos;
        transform.forward = vOldDir;
        return fDis;
    }

    //检测交通,看看前方有没有人
    public bool CheckTraffic()
    {
        // True when another living tank is within 10 units and within about 37 degrees of the
        // facing (dot above 0.8).
        if (GameController.instance == null) return false;
        Vector3 vDestPos = gameObject.transform.position;
        foreach (var it in GameController.instance.mMapTank)
        {
            GameObject each = it.Value;
            if (each == gameObject) continue;

            TankController tank_ctl = each.GetComponent<TankController>();
            if (tank_ctl == null) continue;
            if (tank_ctl.isDead) continue;

            Vector3 vEachPos = each.transform.position;
            Vector3 vDist = vEachPos - vDestPos;
            float fLen = vDist.magnitude;
            if (fLen > 10.0f) continue;
            vDist.Normalize();
            float fDotValue = Vector3.Dot(vDist, gameObject.transform.forward);
            if (fDotValue > 0.8f)
            {
                return true;
            }
            
        }
        return false;
    }


    /// <summary>
    /// Casts the same three front-edge rays as CheckDir, aimed at vTarget. The path counts as
    /// blocked only when all three hit and the nearest hit is closer than the target; a ray that
    /// misses leaves the path clear.
    /// </summary>
    public bool CheckPath(Vector3 vTarget)
    {
        Vector3 vOldPos = transform.position;
        Vector3 vOldDir = transform.forward;
        Vector3 vDirection = vTarget - vOldPos;
        float fDistance = vDirection.magnitude;

        transform.forward = vDirection;

        Vector3 vPointLeft = Vector3.zero;
        vPointLeft.x -= m_fBodyWidth;
        vPointLeft.z += m_fBodyHeight;
        vPointLeft = transform.TransformPoint(vPointLeft);
        vPointLeft.y = 0.5f;
        Vector3 vPointRight = Vector3.zero;
        vPointRight.x += m_fBodyWidth;
        vPointRight.z += m_fBodyHeight;
        vPointRight = transform.TransformPoint(vPointRight);
        vPointRight.y = 0.5f;
        Vector3 vPointCenter = Vector3.zero;
        vPointCenter.z += m_fBodyHeight;
        vPointCenter = transform.TransformPoint(vPointCenter);
        vPointCenter.y = 0.5f;
        RaycastHit hit1, hit2, hit3;
        bool bResult = true;
        LayerMask mask = (1 << 8) | (1 << 13);
        mask = ~mask;

        bool bCheckPath = true;
        bResult = Physics.Raycast(vPointLeft, vDirection, out hit1, 1000.0f, mask);
        bResult &= Physics.Raycast(vPointRight, vDirection, out hit2, 1000.0f, mask);
        bResult &= Physics.Raycast(vPointCenter, vDirection, out hit3, 1000.0f, mask);
        if (bResult == true)
        {
            RaycastHit choose_hit = hit1;
            if (hit2.distance < choose_hit.distance)
            {
                choose_hit = hit2;
            }
            if (hit3.distance < choose_hit.distance)
            {
                choose_hit = hit3;
            }

            if (choose_hit.distance < fDistance)
            {
                bCheckPath = false;
            }
        }
        transform.position = vOldPos;
        transform.forward = vOldDir;

        return bCheckPath;
    }

    //检测附近有没有道具
    public DropItem FindItem()
    {
        // Returns the first active item in list order that is within 40 units, in front of the
        // tank (positive dot with forward) and on a clear path; it is not necessarily the closest.
        List<DropItem> list = GameController.instance.DropItems;
        for (int i = 0; i < list.Count; ++i)
        {
            DropItem item = list[i];
            if (!item.gameObject.activeSelf) continue;

            Vector3 vDir = item.transform.position - transform.position;
            float fLen = vDir.magnitude;
            vDir.Normalize();
            if (fLen < 40.0f && Vector3.Dot(transform.forward, vDir) > 0.0f && CheckPath(item.transform.position))
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps a reachable road point within 100 units, but each new pick must also be closer than
    /// the current one and have a Level no higher than it, so the result depends on iteration
    /// order. For example, after A is picked at 30 units with level 2, B at 20 units with level 3
    /// fails the level test and C at 40 units with level 1 fails the distance test.
    /// </summary>
    public GameObject FindRoad()
    {
        if (TrigerDebug)
        {
            print("here");
        }

        Vector3 vSelfPos = transform.position;
        float fDistance = 100.0f;
        int level = 100;
        GameObject roadPoint = null;
        foreach (var each in GameController.instance.RoadPoints)
        {
            RoadPoint point = each.GetComponent<RoadPoint>();
            Vector3 vDir = each.transform.position - vSelfPos;
            float fDist = vDir.magnitude;
            if (fDist < fDistance && point.Level <= level)
            {
                if (CheckPath(each.transform.position) == true)
                {
                    level = point.Level;
                    fDistance = fDist;
                    roadPoint = each;
                }
            }
        }
        return roadPoint;
    }
    public bool TrigerDebug;

    void Update()
    {
        // Runs only in the GAME scene state and once a state exists.
        if (m_kState == null) return;

        if (GameSceneManager.instance.SceneState != GameSceneManager.GameState.GAME) return;

        mFireCooldown -= Time.deltaTime;

        StateName = m_kState.StateName;
        uint nFrame = DungeonManager.instance.GetCurrentFrame();

        // After more than 60 frames without a move the state is not ticked; UpdateTank takes one
        // catch-up step that brings mLastMoveFrame to the current frame, so the next tick resumes
        // normally. This also covers the ticks just after OnStateChange zeroes mLastMoveFrame.
        if (nFrame - mLastMoveFrame > 60)
        {
            UpdateTank(Vector3.zero);
        }
        else
        {
            AiState state = m_kState.Update(gameObject);
            if (state != null)
            {
                m_kState = state;
            }
        }
    }

    /// <summary>
    /// Base hit handling runs first; patrol and rest states then switch to attacking the hitter
    /// through CreateOnHitState.
    /// </summary>
    public override void OnHitted(GameObject hitman, UInt32 attackID, UInt32 hitType)
    {
        base.OnHitted(hitman, attackID, hitType);
        if (m_kState == null) return;
        AiState state = m_kState.OnHitted(gameObject, hitman);
        if (state != null)
        {
            m_kState = state;
        }
    }

    //某个状态变更了
    public override void OnStateChange()
    {
        // Death installs the dead state. Any other change restarts the AI and zeroes the frame
        // counters, so the next UpdateTank counts as a first move. Camp 0 tanks patrol; others
        // follow a road point when one is reachable.
        if (m_iState == StateDead)
        {
            AiDeadState deadState = new AiDeadState();
            m_kState = deadState;
        }
        else
        {
            mLastSyncFrame = 0;
            mLastMoveFrame = 0;

            if (Camp == 0)
            {
                AiPatrolState patrolState = new AiPatrolState();
                patrolState.Init(gameObject);
                m_kState = patrolState;
            }
            else
            {
                GameObject roadPoint = FindRoad();
                if (roadPoint != null)
                {
                    AiOnTheRoadState onRoad = new AiOnTheRoadState();
                    onRoad.Init(gameObject, roadPoint);
                    m_kState = onRoad;
                }
                else
                {
                    Debug.Log("Find roadPoint == null");
                    AiPatrolState patrolState = new AiPatrolState();
                    patrolState.Init(gameObject);
                    m_kState = patrolState;
                }
            }
        }
    }

    //能否开火
    public bool CanFire()
    {
        return mFireCooldown < 0.0f;
    }

    //开火
    public bool Fire()
    {
        // Arms a shot only after the cooldown runs out, then blocks the next one for
        // MaxFireCooldown plus FireWait seconds. Returns mOnFire, which can still be true from an
        // earlier call before UpdateTank consumed it.
        if (mFireCooldown < 0.0f)
        {
            mFireCooldown = MaxFireCooldown + m_fFireWait;
            mOnFire = true;
        }
        return mOnFire;
    }

    /// <summary>
    /// Steps the tank for the game frames elapsed since the last move and sends a sync message when
    /// needed. A second call in the same frame does nothing, because the unsigned difference is
    /// then zero.
    /// </summary>
    public void UpdateTank(Vector3 vMoveDir)
    {

        uint nFrame = DungeonManager.instance.GetCurrentFrame();
        if (mLastMoveFrame == 0 || (nFrame - mLastMoveFrame) > 0)
        {

            // Catch-up is capped. Over 60 frames behind takes one step and jumps to the current
            // frame. From 7 to 60 frames behind takes 6 steps and moves mLastMoveFrame only 6
            // frames on, leaving the rest for later calls. For example, last 100 and now 110 gives
            // nFrame 106 and six TankMove calls, while now 200 gives one step and sets last to
            // 200.
            bool bTooMuchFrame = false;


            //总是同步nFrame - mLastMoveFrame,过长的同步
            if (nFrame - mLastMoveFrame > 60 && mLastMoveFrame != 0)
            {
                bTooMuchFrame = true;
            }
            else if (nFrame - mLastMoveFrame > 6 && mLastMoveFrame!=0)
            {
                nFrame = mLastMoveFrame + 6;
            }

            TankCmd cmd;
            // A command shorter than 0.1 counts as stop.
            if (vMoveDir.sqrMagnitude > 0.01f)
            {
                //运动状态
                cmd = NormalizeMoveDir(ref vMoveDir);
            }
            else
            {
                cmd = TankCmd.CmdStop;
            }


            if (mLastMoveFrame == 0)
            {
                TankMove(vMoveDir);
            }
            else
            {
                uint nFrameDelta = nFrame - mLastMoveFrame;

                //就是一帧移动量太小，但是依然未作为同步命令发过去，但是隔了太久的话又得作为同步命令发送过去
                if (bTooMuchFrame == true)
                {
                    nFrameDelta = 1;
                }

                // One TankMove per elapsed frame, each with the same direction.
                for (uint i = 0; i < nFrameDelta; ++i)
                {
                    TankMove(vMoveDir);
                }
            }

            // A sync is sent when the command changes, every DungeonManager.SyncFrame frames while
            // moving, after a new collision, after a pickup, when the aim target changes, or when
            // firing.
            bool bSync = false;
            if (mLastCmd != cmd)
            {
                bSync = true;
                mLastCmd = cmd;
            }
            if(nFrame-mLastSyncFrame >=DungeonManager.SyncFrame && cmd != TankCmd.CmdStop)
            {
                bSync = true;
            }
            if (mLastCollideCount != mCollisionCount)
            {
                bSync = true;
            }

            if (mPickItemId != 0)
            {
                bSync = true;
            }

            if (mLastAimedTarget != mAimedTarget)
            {
                bSync = true;
            }

            mLastAimedTarget = mAimedTarget;

            // Stored after clamping, so this sync and later catch-up use the clamped frame.
            mLastMoveFrame = nFrame;

            //发送同步包


            Vector3 vHitPos = Vector3.zero;
            GameObject hitTarget = null;
            // The shot is fired on this move tick, and its hit target and hit point go into this
            // tick's message.
            if (mOnFire == true)
            {
                playerCtl.PlayFire();
                hitTarget = fireBulletCtl.Fire(SyncPlayerInfo.player_id, playerCtl.RaycastPoint, ViewDistance, out vHitPos);
                bSync = true;
            }
            if (bSync == true)
            {
                Vector3 vFaceDir = transform.forward;
                Vector3 vPos = transform.position;

                MsgRequestFrameSync reqSyncMsg = new MsgRequestFrameSync();

                PlayerFrameSyncInfo syncInfo = new PlayerFrameSyncInfo();
                syncInfo.cmd = (UInt32 )cmd;

                // Direction and position go through GameController's compression before the cast
                // to unsigned integers.
                vFaceDir = GameController.instance.CompressDir(vFaceDir);
                syncInfo.facex = (UInt32)vFaceDir.x;
                syncInfo.facez = (UInt32)vFaceDir.z;


                vPos = GameController.instance.CompressPos(vPos);
                syncInfo.posx = (UInt32)(vPos.x);
                syncInfo.posz = (UInt32)(vPos.z);

                syncInfo.frameid = nFrame;
                syncInfo.playerid = this.PlayerId;



                mLastCollideCount = mCollisionCount;
                syncInfo.collide_count = mCollisionCount;
                
                Vector3 vCollideDir = GameController.instance.CompressDir(mTriggerDirection);
                syncInfo.collide_x = (uint)vCollideDir.x;
                syncInfo.collide_z = (uint)vCollideDir.z;


                // Sent once, then cleared so the next tick does not force another sync for it.
                syncInfo.pick_id = mPickItemId;
                mPickItemId = 0;

                if (mAimedTarget != null)
                {
                    TankController ctl = mAimedTarget.GetComponent<TankController>();
                    if (ctl != null)
                    {
                        syncInfo.aim_id = ctl.PlayerId;
                    }
                }

                if (mOnFire == true)
                {
                    syncInfo.fire = 1;
                    // The target id comes from a TankController, or from an ObjOnHitController
                    // item id when the object hit is not a tank. The packet carries the hit point
                    // and the shooter's own facing.
                    if (hitTarget != null)
                    {
                        TankController ctl = hitTarget.GetComponent<TankController>();
                        if (ctl != null)
                        {
                            syncInfo.targetid = ctl.PlayerId;
                        }
                        else
                        {
                            ObjOnHitController objCtl = hitTarget.GetComponent<ObjOnHitController>();
                            if (objCtl != null)
                            {
                                syncInfo.targetid = objCtl.ItemId;
                            }
                        }

                        Vector3 vDestPos = gameObject.transform.position;
                        Vector3 vDestDir = gameObject.transform.forward;

                        {
                            vHitPos = GameController.instance.CompressPos(vHitPos);
                            vDestDir = GameController.instance.CompressDir(vDestDir);
                            syncInfo.target_posx = (UInt32)vHitPos.x;
                            syncInfo.target_posz = (UInt32)vHitPos.z;
                            syncInfo.target_facex = (UInt32)vDestDir.x;
                            syncInfo.target_facez = (UInt32)vDestDir.z;
                            syncInfo.hit_accurate = 100;
                        }
                    }
                    else
                    {
                        // A miss still reports the point the shot reached.
                        vHitPos = GameController.instance.CompressPos(vHitPos);
                        syncInfo.target_posx = (UInt32)vHitPos.x;
                        syncInfo.target_posz = (UInt32)vHitPos.z;
                    }
                }

                reqSyncMsg.data.Add(syncInfo);
                OzTcpClient.instance.SendMsg(reqSyncMsg);
                mLastSyncFrame = nFrame;
            }
            // Cleared on every processed frame, so an armed shot fires at most once.
            mOnFire = false;


            //检测有没有进入城区
            CheckEnterCenter();
        }
    }

    /// <summary>
    /// Pickup happens on contact; the item id waits in mPickItemId until the next UpdateTank sends
    /// it.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (isDead == true) return;

        GameObject item = collision.gameObject;
        DropItem drop_item = item.GetComponent<DropItem>();
        if (drop_item != null)
        {
            drop_item.PickupDropItem();
            mPickItemId = drop_item.data.id;
            DungeonManager.instance.RemovePickItem(drop_item.data);
        }
    }

    /// <summary>
    /// Returns the nearest enemy tank within fSearchRange that a ray from the gun's RaycastPoint
    /// hits directly, skipping tanks of the same nonzero camp. Distances are compared squared, and
    /// the bound shrinks to each accepted target: range 30 gives 900, a visible tank at 20 units
    /// lowers it to 400, and a tank at 25 units (625) is then skipped. The facing turns toward each
    /// candidate before its ray and is restored at the end.
    /// </summary>
    public GameObject SearchTarget(float fSearchRange)
    {
        GameObject self = gameObject;

        if (GameController.instance == null) return null;

        TankController ctl = self.GetComponent<TankController>();
        if (ctl == null) return null;
        float fLen = fSearchRange * fSearchRange;

        GameObject miniEnemy = null;
        Vector3 vSelfPos = self.transform.position;

        FireBulletController fireBullet = self.GetComponentInChildren<FireBulletController>();
        if (fireBullet == null) return null;

        PlayerController playerCtl = self.GetComponent<PlayerController>();
        GameObject obj = fireBullet.gameObject;
        if (obj == null) return null;

        Vector3 vOldDir = self.transform.forward;

        foreach (var it in GameController.instance.mMapTank)
        {
            GameObject each = it.Value;
            if (each == self) continue;

            TankController tank_ctl = each.GetComponent<TankController>();
            if (tank_ctl == null || tank_ctl.isDead) continue;
            if (ctl.Camp!=0 && ctl.Camp == tank_ctl.Camp) continue;// 温和友好国家里的坦克 都是一国人 所以不攻击他们

            Vector3 vEachPos = each.transform.position;
            Vector3 vDist = vEachPos - vSelfPos;
            float len = vDist.sqrMagnitude;

            if (len < fLen)
            {
                vDist.Normalize();
                self.transform.forward = vDist;
                RaycastHit hit;
                Vector3 vPos = playerCtl.RaycastPoint;
                LayerMask mask = (1 << 8) | (1 << 13);
                mask = ~mask;
                if (Physics.Raycast(vPos, vDist, out hit, fSearchRange, mask) && hit.transform.gameObject == each)
                {
                    fLen = len;
                    miniEnemy = each;
                }
            }
        }

        self.transform.forward = vOldDir;
        return miniEnemy;
    }
}
