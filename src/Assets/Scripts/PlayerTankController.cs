/*
 * Drives the local player's tank on the dungeon's logic frames. Update reads the keyboard into a
 * stick vector, moves the tank once per elapsed frame, picks an aim target, and decides whether
 * anything changed enough to report. SendFrameSync packs compressed position, facing, collision,
 * pickup, aim and any shot into one MsgRequestFrameSync. Fire clicks and trigger pickups arrive
 * between updates and only set mOnFire or mPickItemId, which the next sync uses and clears.
 * OnDestroy removes the handler that Start adds to the static fire event.
 */
using System;
using UnityEngine;
using OzNet.Client;
using game_common.net_msg;

/// <summary>
/// 主角的坦克控制: 方向键 (WASD/箭头, 空格松开) 推动摇杆驾驶, 开火按钮 (OnFireClick.OnFire) 开炮,
/// 驶过掉落物时拾取, 按逻辑帧移动并把指令以 MsgRequestFrameSync 同步给服务器 (与 AiTankController 同样的字段)
/// </summary>
public class PlayerTankController : TankController
{
    public delegate void PickupDropItem(uint item);
    public static event PickupDropItem OnMainPlayerPickupDropItem;

    private Vector3 mStick = Vector3.zero;
    private bool mOnFire = false;
    private uint mPickItemId = 0;
    private uint mLastMoveFrame = 0;
    private uint mLastSyncFrame = 0;
    private TankCmd mLastCmd = TankCmd.CmdStop;
    private int mLastCollideCount = 0;
    private GameObject mLastAimedTarget = null;
    private FireBulletController fireBulletCtl;

    void Start()
    {
        TankController.Init();
        fireBulletCtl = GetComponentInChildren<FireBulletController>();
        OnFireClick.OnFire += OnFire;
        CameraSmoothFollow.Instance.SetTarget(playerCtl.tankCameraTag, this);
    }

    void OnDestroy()
    {
        OnFireClick.OnFire -= OnFire;
    }

    void OnFire(string button)
    {
        mOnFire = !isDead;
    }

    void ReadKeys()
    {
        // The stick is not reset when keys are released; each axis latches until Space clears it.
        // Pressing the opposite key first brings the axis to 0: with y at -1, W gives 0, and W on
        // the next frame gives 1.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) mStick.y = mStick.y < 0 ? 0 : 1;
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) mStick.y = mStick.y > 0 ? 0 : -1;
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) mStick.x = mStick.x > 0 ? 0 : -1;
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) mStick.x = mStick.x < 0 ? 0 : 1;
        if (Input.GetKey(KeyCode.Space)) mStick = Vector3.zero;
    }

    // 驶过掉落物 (触发器) 时拾取, 下次同步带上 pick_id
    void OnTriggerEnter(Collider collision)
    {
        DropItem item = collision.GetComponent<DropItem>();
        if (isDead || item == null || item.data == null)
        {
            return;
        }
        // The id waits for the next sync, and listeners receive the item's type rather than its
        // id.
        item.PickupDropItem();
        mPickItemId = item.data.id;
        DungeonManager.instance.RemovePickItem(item.data);
        if (OnMainPlayerPickupDropItem != null)
        {
            OnMainPlayerPickupDropItem(item.data.type);
        }
    }

    void Update()
    {
        if (GameController.instance == null || GameSceneManager.instance.SceneState != GameSceneManager.GameState.GAME) return;
        ReadKeys();
        // A dead tank keeps running the frame loop with zero input, so the change to CmdStop is
        // still synced.
        if (isDead)
        {
            mStick = Vector3.zero;
            mOnFire = false;
        }
        uint nFrame = DungeonManager.instance.GetCurrentFrame();
        // Nothing runs twice in one logic frame; the first call, with mLastMoveFrame at 0, moves
        // exactly one frame.
        if (mLastMoveFrame != 0 && nFrame == mLastMoveFrame) return;
        // Catch-up is capped: last move on frame 100 and current frame 110 gives min(10, 6) = 6
        // moves. A counter that went backwards wraps as a uint and also yields 6.
        uint frames = mLastMoveFrame == 0 ? 1 : Math.Min(nFrame - mLastMoveFrame, 6u);
        Vector3 dir = mStick;
        // Input with a squared length of 0.01 or less counts as a stop; otherwise NormalizeMoveDir
        // adjusts dir in place and returns the move command.
        TankCmd cmd = dir.sqrMagnitude > 0.01f ? NormalizeMoveDir(ref dir) : TankCmd.CmdStop;
        for (uint i = 0; i < frames; ++i)
        {
            TankMove(dir);
        }
        mLastMoveFrame = nFrame;
        mAimedTarget = isDead ? null : GameController.instance.FindTarget(gameObject, playerCtl.RaycastPoint);

        // A sync is sent on any change of command, collision count or aim target, and on a pending
        // pickup or shot. While moving, one is also sent at least every SyncFrame frames, so the
        // position is reported periodically.
        bool bSync = cmd != mLastCmd || mLastCollideCount != mCollisionCount || mPickItemId != 0 || mLastAimedTarget != mAimedTarget || mOnFire
            || (cmd != TankCmd.CmdStop && nFrame - mLastSyncFrame >= DungeonManager.SyncFrame);
        mLastCmd = cmd;
        mLastAimedTarget = mAimedTarget;
        if (bSync)
        {
            SendFrameSync(cmd, nFrame);
        }
        // Cleared after the possible send, so one click fires at most once.
        mOnFire = false;
        CheckEnterCenter();
    }

    void SendFrameSync(TankCmd cmd, uint nFrame)
    {
        PlayerFrameSyncInfo syncInfo = new PlayerFrameSyncInfo();
        syncInfo.cmd = (uint)cmd;
        Vector3 vFace = GameController.instance.CompressDir(transform.forward);
        syncInfo.facex = (uint)vFace.x;
        syncInfo.facez = (uint)vFace.z;
        Vector3 vPos = GameController.instance.CompressPos(transform.position);
        syncInfo.posx = (uint)vPos.x;
        syncInfo.posz = (uint)vPos.z;
        syncInfo.frameid = nFrame;
        syncInfo.playerid = PlayerId;
        // Stored here so the change test in Update treats this count as already reported.
        mLastCollideCount = mCollisionCount;
        syncInfo.collide_count = mCollisionCount;
        Vector3 vCollide = GameController.instance.CompressDir(mTriggerDirection);
        syncInfo.collide_x = (uint)vCollide.x;
        syncInfo.collide_z = (uint)vCollide.z;
        syncInfo.pick_id = mPickItemId;
        // Cleared after copying, so a pickup is reported only once.
        mPickItemId = 0;
        if (mAimedTarget != null)
        {
            syncInfo.aim_id = mAimedTarget.GetComponent<TankController>().PlayerId;
        }
        if (mOnFire)
        {
            playerCtl.PlayFire();
            Vector3 vHitPos;
            GameObject hitTarget = fireBulletCtl.Fire(PlayerId, playerCtl.RaycastPoint, ViewDistance, out vHitPos);
            syncInfo.fire = 1;
            vHitPos = GameController.instance.CompressPos(vHitPos);
            syncInfo.target_posx = (uint)vHitPos.x;
            syncInfo.target_posz = (uint)vHitPos.z;
            if (hitTarget != null)
            {
                TankController tank = hitTarget.GetComponent<TankController>();
                ObjOnHitController obj = hitTarget.GetComponent<ObjOnHitController>();
                // Uses the tank's player id, otherwise the hit object's item id, otherwise 0.
                syncInfo.targetid = tank != null ? tank.PlayerId : obj != null ? obj.ItemId : 0;
                Vector3 vDir = GameController.instance.CompressDir(transform.forward);
                syncInfo.target_facex = (uint)vDir.x;
                syncInfo.target_facez = (uint)vDir.z;
                syncInfo.hit_accurate = 100;
            }
        }
        MsgRequestFrameSync msg = new MsgRequestFrameSync();
        msg.data.Add(syncInfo);
        OzTcpClient.instance.SendMsg(msg);
        mLastSyncFrame = nFrame;
    }
}
