/*
 * Replays a remote tank's movement from a queue of frame-sync records, filled by AddSyncData or
 * loaded in bulk by TestSyncCmd. Each Update reads the current logic frame from DungeonManager and
 * limits the step to six frames. It then calls SyncTankCmd, which works on the head record: it
 * sets the move direction, snaps the position and collision state, and applies aim and fire. It
 * then calls TankMove once per elapsed frame until the record's frame span is used up, drops the
 * record and recurses into the next. mSyncFrame is how far the head record has been simulated;
 * zero means a record is taken up fresh.
 */
using System.Collections.Generic;
using UnityEngine;
using game_common.net_msg;

public class SyncTankController : TankController
{
    /// <summary>
    /// Shaders that ShowEdge swaps onto the body, turret and track materials.
    /// </summary>
    public Shader EdgeShader;
    public Shader DiffuseShader;

    private FireBulletController fireBulletCtl;
    private List<PlayerFrameSyncInfo> mCacheCmd = new List<PlayerFrameSyncInfo>();
    private uint mSyncFrame = 0;
    /// <summary>
    /// Last frame passed to SyncTankCmd by Update; it stays 0 until the first Update, which turns
    /// off the six-frame limit for that call.
    /// </summary>
    private uint mMyLastFrame = 0;
    private int mSyncCollideCount = 0;
    private Vector3 mSyncCollideDir = Vector3.zero;
    /// <summary>
    /// Set when the previous record's span is used up, so the next call snaps to the new record's
    /// position, direction and collision data.
    /// </summary>
    private bool mBeginProcNextData = false;

    private Vector3 mMoveDir = Vector3.zero;

    public void ShowEdge(bool bShowEdge)
    {
        if (bShowEdge)
        {
            // Renderer.material gives this renderer its own material instance, so the shader
            // change affects only this tank.
            Material m = TankBody.GetComponent<MeshRenderer>().material;
            m.shader = EdgeShader;
            m = TankTower.GetComponent<MeshRenderer>().material;
            m.shader = EdgeShader;
            m = TankWheel.GetComponent<MeshRenderer>().material;
            m.shader = EdgeShader;
        }
        else
        {
            Material m = TankBody.GetComponent<MeshRenderer>().material;
            m.shader = DiffuseShader;
            m = TankTower.GetComponent<MeshRenderer>().material;
            m.shader = DiffuseShader;
            m = TankWheel.GetComponent<MeshRenderer>().material;
            m.shader = DiffuseShader;
        }
    }

    public void AddSyncData(PlayerFrameSyncInfo kSync)
    {
        mCacheCmd.Add(kSync);
    }

    // Use this for initialization
    protected void Start()
    {
        // Fills the static command and direction tables once; MoveDirStand must be filled before
        // SyncTankCmd indexes it.
        TankController.Init();        
        fireBulletCtl = GetComponentInChildren<FireBulletController>();
    }

    /// <summary>
    /// Replays a whole message starting from frame 100. Each pass advances exactly one frame
    /// through the first call; the next two calls pass equal frames, so idiff is 0 and they return
    /// at once. The loop ends only when SyncTankCmd has removed every record.
    /// </summary>
    public void TestSyncCmd(MsgRequestFrameSync msg)
    {
        mCacheCmd.Clear();
        mSyncFrame = 0;
        mMoveDir = Vector3.zero;

        for (int i = 0; i < msg.data.Count; ++i)
        {        
            mCacheCmd.Add(msg.data[i]);
        }

        uint iCurFrame = 100;
        while (mCacheCmd.Count > 0)
        {
            SyncTankCmd(iCurFrame + 1, iCurFrame);
            iCurFrame++;
            SyncTankCmd(iCurFrame, iCurFrame);
            SyncTankCmd(iCurFrame, iCurFrame);
        }
    }

    void SyncTankCmd(uint iCurFrame, uint iLastFrame)
    {
        // Unsigned frame numbers: equal frames give 0 and nothing happens.
        uint idiff = (iCurFrame - iLastFrame);
        if (idiff == 0) return;

        if (mCacheCmd.Count == 0)
        {
            // With no records the tank gets zero input and coasts to a stop through
            // TankController's deceleration.
            TankMove(Vector3.zero);
            return;
        }

        PlayerFrameSyncInfo info = mCacheCmd[0];                
        bool bFire = false;
        // A record taken up fresh starts the simulated frame at its own frameid. Command 8 (stop)
        // or higher gives a zero direction, because MoveDirStand holds directions only in slots 0
        // to 7.
        if (mSyncFrame == 0)
        {
            if (info.fire > 0)
            {
                bFire = true;
            }
            mSyncFrame = info.frameid;
            if (info.cmd < 8)
            {
                mMoveDir = TankController.MoveDirStand[info.cmd];
            }
            else
            {
                mMoveDir = Vector3.zero;
            }            
        }
        if (mBeginProcNextData)
        {
            if (info.fire > 0)
            {
                bFire = true;
            }
            mBeginProcNextData = false;
            if (info.cmd < 8)
            {
                mMoveDir = TankController.MoveDirStand[info.cmd];
            }
            else
            {
                mMoveDir = Vector3.zero;
            }
            mSyncCollideCount = info.collide_count;
            mSyncCollideDir.x = info.collide_x;
            mSyncCollideDir.y = 0;
            mSyncCollideDir.z = info.collide_z;
            // Collision data arrives compressed and is decoded by GameController before it
            // replaces the tank's own collision state.
            mSyncCollideDir = GameController.instance.DecompressDir(mSyncCollideDir);
            mCollisionCount = mSyncCollideCount;
            mTriggerDirection = mSyncCollideDir;

            Vector3 target_pos = Vector3.zero;
            Vector3 target_dir = Vector3.zero;
            target_pos.x = info.posx;
            target_pos.z = info.posz;
            target_dir.x = info.facex;
            target_dir.z = info.facez;
            target_pos = GameController.instance.DecompressPos(target_pos);
            target_dir = GameController.instance.DecompressDir(target_dir);
            transform.position = target_pos;
            transform.forward = target_dir;
            // If simulation has already run past this record's frame, the overrun is replayed with
            // the new direction from the snapped position. For example, mSyncFrame 105 and frameid
            // 103 give two TankMove calls.
            if (mSyncFrame > info.frameid)
            {
                uint isyncdiff = mSyncFrame - info.frameid;
                for (uint i = 0; i < isyncdiff; ++i)
                {
                    TankMove(mMoveDir);
                }
            }

            if (info.pick_id > 0)
            {
                GameController.instance.SyncPickItem(info.pick_id);
            }
        }
        // Aim is applied on every call, not only when a record is first taken up, so the turret
        // keeps tracking the record's target.
        if (info.aim_id != 0)
        {
            GameObject gotarget = GameController.instance.FindTargetObject(info.aim_id);
            mAimedTarget = gotarget;
        }
        else
        {
            mAimedTarget = null;
        }
        // bFire can be set only in the two branches above, so a record fires at most once, when it
        // is first taken up.
        if (bFire)
        {
            uint stargetId = info.targetid;
            GameObject gottarget = GameController.instance.FindTargetObject(stargetId);

            Vector3 target_pos = Vector3.zero;
            Vector3 target_dir = Vector3.zero;
            target_pos.x = info.target_posx;
            target_pos.z = info.target_posz;
            target_dir.x = info.target_facex;
            target_dir.z = info.target_facez;
            target_pos = GameController.instance.DecompressPos(target_pos);
            target_dir = GameController.instance.DecompressDir(target_dir);

            fireBulletCtl.SyncFire(SyncPlayerInfo.player_id, target_pos, gottarget);

            playerCtl.PlayFire();
        }
        //如果停车则删除并结束同步
        if (info.cmd == (uint)TankController.TankCmd.CmdStop && MoveSpeed <= 0 && RotateSpeed <= 0)
        {
            // While decelerating, the stop record stays at the head; once both speeds reach zero
            // it is removed. mSyncFrame is reset to 0, so the next record starts fresh without a
            // position snap, and it is processed for the same frames.
            mMoveDir = Vector3.zero;
            mCacheCmd.Remove(info);
            mSyncFrame = 0;
            SyncTankCmd(iCurFrame, iLastFrame);
            return;
        }
        // A record's span is the gap to the next record's frameid. For example, frameid 40 and
        // next 46 give a span of 6, simulated until mSyncFrame reaches 46. With no next record,
        // the span is DungeonManager's sync plus predict frames.
        uint imaxpredictframe = DungeonManager.SyncFrame + DungeonManager.PredictFrame;
        if (mCacheCmd.Count > 1)
        {
            PlayerFrameSyncInfo info12 = mCacheCmd[1];
            imaxpredictframe = info12.frameid - info.frameid;
        }
        if (mSyncFrame >= info.frameid + imaxpredictframe)
        {
            // Span used up: drop the record and reprocess the same frames so the next record is
            // snapped into place.
            mCacheCmd.Remove(info);
            mBeginProcNextData = true;
            SyncTankCmd(iCurFrame, iLastFrame);
            return;
        }
        uint ifinaldiff = idiff;
        // Clamps the step to the span's end. For example, mSyncFrame 44, idiff 4 and end 46 give
        // ifinaldiff 2.
        if (mSyncFrame + idiff > info.frameid + imaxpredictframe)
        {
            ifinaldiff = (info.frameid + imaxpredictframe) - mSyncFrame;
        }

        if (mCacheCmd.Count > 1)
        {
            // While a later record exists, the record's collision count and direction are swapped
            // in for these moves and the tank's own values restored afterwards.
            Vector3 currCollideDir = mTriggerDirection;
            int icurrCollideCount = mCollisionCount;
            mCollisionCount = mSyncCollideCount;
            mTriggerDirection = mSyncCollideDir;
            for (int i = 0; i < ifinaldiff; ++i)
            {
                TankMove(mMoveDir);
            }
            mCollisionCount = icurrCollideCount;
            mTriggerDirection = currCollideDir;
        }
        else
        {
            for (int i = 0; i < ifinaldiff; ++i)
            {
                TankMove(mMoveDir);
            }
        }
        mSyncFrame += ifinaldiff;
        if (idiff > ifinaldiff)
        {
            // Recalls with both bounds shifted by ifinaldiff; the head record's span is now
            // reached, so that call moves on to the next record.
            SyncTankCmd(iCurFrame + ifinaldiff, iLastFrame + ifinaldiff);
        }
    }

    // Update is called once per frame
    void Update()
    {
        uint iCurFrame = DungeonManager.instance.GetCurrentFrame();
        // Limits each step to six frames past the last processed one. For example, last 100 and
        // current 110 process 100 to 106, and the next Update continues from 106.
        if (iCurFrame - mMyLastFrame > 6 && mMyLastFrame != 0)
        {
            iCurFrame = mMyLastFrame + 6;
        }
        SyncTankCmd(iCurFrame, mMyLastFrame);
        mMyLastFrame = iCurFrame;
    }

}
