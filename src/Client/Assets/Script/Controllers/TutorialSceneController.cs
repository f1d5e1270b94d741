/*
 * Runs the tutorial battle scene without a server. It builds network notification messages itself,
 * queues them in a ring buffer, and each Update hands them to OzTcpClient.instance.FireMsg as if
 * they had arrived. TutorialManager dialogs drive the stages, and each dialog's callback starts
 * the next: reach a target, reach a fire position, destroy a fixed tank, pick up its coin drop,
 * pick up an airplane-dropped buff, then destroy an AI tank. Outgoing fire requests seen through
 * Connector.OnDebugMsg are resolved here into damage, deaths, drops and delayed removals. The
 * static event subscriptions made in Start are undone in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf.Net;
using OzNet.Client;
using System.Collections.Generic;
using game_common.net_msg;

public class TutorialSceneController : MonoBehaviour
{
    /// <summary>
    /// Player ids of the two enemy tanks this scene spawns. OnReceiveClientMsg and RemoveTankEx
    /// compare against them to decide on the coin drop and on finishing the tutorial.
    /// </summary>
    private readonly uint fixedTankId = 100;
    private readonly uint aiTankId = 200;
    public TutorialMoveTarget moveTarget;
    public TutorialMoveTarget moveTarget2;
    public GameObject dropItemArrow;
    /// <summary>
    /// Attack buff state. While mHasBuff is set, Update adds frame time to mBuffTimer until it
    /// passes mBuffTime, and OnReceiveClientMsg makes each hit remove the target's full maxhp.
    /// </summary>
    private bool mHasBuff = false;
    private float mBuffTimer;
    private float mBuffTime;
    /// <summary>
    /// Queue of simulated incoming messages, constructed with 7. The tutorial steps and the fire
    /// handler write to it, and ReceiveMsgs drains it once per frame.
    /// </summary>
    private RingBuffer<Msg> m_kMsgs = new RingBuffer<Msg>(7);
    /// <summary>
    /// Ids of dead tanks waiting for their leave notify. OnReceiveClientMsg fills it and the
    /// delayed RemoveTankEx empties it.
    /// </summary>
    private List<uint> removePlayerList = new List<uint>();

    /// <summary>
    /// 移动提示ui
    /// </summary>
    private TutorialDialogController mShowJoystick ;
    /// <summary>
    /// 射击提示ui
    /// </summary>
    private TutorialDialogController mJoystickFire ;

    /// <summary>
    /// Hides the movement targets and the drop arrow until their stage, hooks the static events,
    /// queues the local player's tank and opens the first dialog.
    /// </summary>
    void Start()
    {
        moveTarget.gameObject.SetActive(false);
        moveTarget2.gameObject.SetActive(false);
        dropItemArrow.SetActive(false);

        //消息处理
        Connector.OnDebugMsg += OnReceiveClientMsg;
        //掉落物品处理
        PlayerTankController.OnMainPlayerPickupDropItem += OnPickupDropItem;
        // These events are static, so the matching removal in OnDestroy is needed or the destroyed
        // controller would still be invoked.
        FixedTankController.OnFixedTankDead += OnFixedTankDead;
        //添加玩家
        TankData fixedData = new TankData
        {
            type = 13,
            maxhp = 3000,
            lefthp = 3000,
            damage = 750,
            speed_move = 5400,
            reload_cd = 2700,
            rotation_body = 32,
            rotation_turret = 52,
            fighting_value = 120,
            type_curcoating = 0,
            type_cursign = 1
        };
        // The local player's entry uses its real id, name and currencies from PlayerData with
        // fixed tank stats, and hp starts at maxhp (3000).
        DungeonPlayerInfo fixedTank = new DungeonPlayerInfo
        {
            state = (int)TankController.StateNormal,
            tankdata = fixedData,
            born_place = 1,
            player_id = PlayerData.instance.playerId,
            hp = fixedData.maxhp,
            name = PlayerData.instance.accountName,
            gold = (int)(PlayerData.instance.playerInfo.goldnum),
            score = PlayerData.instance.playerInfo.score,
            coin = (int)(PlayerData.instance.playerInfo.coinnum),
            energy = PlayerData.instance.playerInfo.energy
        };

        MsgNotifyPlayerAdd addPlayer = new MsgNotifyPlayerAdd();
        addPlayer.data.Add(fixedTank);
        
        // Queued rather than fired directly, so it reaches the client on the next Update.
        m_kMsgs.WriteOne(addPlayer);

        // ShowTutorialMove plays two move dialogs and then calls StartMoveTutorial.
        TutorialManager.Instance.ShowTutorialMove(StartMoveTutorial);
    }

    void OnDestroy()
    {
        //消息处理
        Connector.OnDebugMsg -= OnReceiveClientMsg;
        PlayerTankController.OnMainPlayerPickupDropItem -= OnPickupDropItem;
        FixedTankController.OnFixedTankDead -= OnFixedTankDead;
        //ui的参考置空
        mJoystickFire = null;
        mShowJoystick = null;
    }

    #region Move
    void StartMoveTutorial(DialogState state)
    {
        mShowJoystick = TutorialManager.Instance.ShowTutorialJoystick();
        // moveTarget was hidden in Start; Show reveals it and calls OnArriveMoveTarget when the
        // player reaches it.
        moveTarget.Show(OnArriveMoveTarget);
    }
    
    void OnArriveMoveTarget()
    {
        moveTarget = null;
        // The joystick hint is hidden once and the reference cleared, so a repeated call leaves it
        // alone.
        if (mShowJoystick != null)
        {
            mShowJoystick.Hide();
            mShowJoystick = null;
        }
        // Closing the result dialog starts the fire stage.
        TutorialManager.Instance.ShowTutorialMoveFinish(StartFireTutorial);
    }
    #endregion

    #region Fire
    void StartFireTutorial(DialogState state)
    {
        // Shows the fire intro dialog, then MoveToFirePos sends the player to the second target.
        TutorialManager.Instance.ShowTutorialFire(MoveToFirePos);
    }

    void MoveToFirePos(DialogState state)
    {
        moveTarget2.Show(OnArriveFirePos);
    }

    void OnArriveFirePos()
    {
        // ShowTutorialStartFire sets the manager state to Fire before it calls ShowTutorialTank.
        TutorialManager.Instance.ShowTutorialStartFire(ShowTutorialTank);
    }
    void ShowTutorialTank(DialogState state)
    {
        // Target tank R1 with 300 maxhp, so three unbuffed hits of maxhp / 3 = 100 destroy it.
        TankData fixedData = new TankData
        {
            type = 1,
            maxhp = 300,
            lefthp = 300,
            damage = 50,
            speed_move = 560,
            reload_cd = 250,
            rotation_body = 36,
            rotation_turret = 44,
            fighting_value = 500
        };
        DungeonPlayerInfo fixedTank = new DungeonPlayerInfo
        {
            state = (int)TankController.StateNormal,
            tankdata = fixedData,
            born_place = 2,
            player_id = fixedTankId,
            hp = fixedData.maxhp,
            controll_id = 0,
            name = "R1"
        };

        MsgNotifyPlayerAdd addPlayer = new MsgNotifyPlayerAdd();
        addPlayer.data.Add(fixedTank);

        m_kMsgs.WriteOne(addPlayer);

        // The fire joystick hint stays up until OnFixedTankDead hides it.
        mJoystickFire = TutorialManager.Instance.ShowTutorialJoystickFire();
    }

    /// <summary>
    /// Raised by FixedTankController. Hides the fire hint and moves the manager into the DropItem
    /// state via ShowTutorialFireFinish.
    /// </summary>
    void OnFixedTankDead()
    {
        if (mJoystickFire!=null)
        {
            mJoystickFire.Hide();
            mJoystickFire = null;
        }

        TutorialManager.Instance.ShowTutorialFireFinish(StartDropItemTutorial);
    }
    #endregion

    #region DropItem
    void StartDropItemTutorial(DialogState state)
    {
        // This dialog has no callback, so the stage advances only from OnPickupDropItem.
        TutorialManager.Instance.ShowTutorialDropItem();
    }

    /// <summary>
    /// Value 8 matches the type given to the coin drop the fixed tank leaves, and 1 matches the
    /// type of the airplane drop made in CreateDropItem. Other values are ignored.
    /// </summary>
    void OnPickupDropItem(uint item)
    {
        if (item == 8)
        {
            StartCoroutine(PickupMoney());
        }
        else if (item==1)
        {
            // Queues a player update with buf_type 1 for the local player, then starts the local
            // timer that later sends the update without it.
            var notify = new MsgNotifyDungeonPlayerInfo();
            var playerInfo = new DungeonPlayerInfo();
            playerInfo.player_id = PlayerData.instance.playerId;
            playerInfo.state = (int)TankController.StateNormal;
            playerInfo.buf_type.Add(1);
            notify.data = playerInfo;
            m_kMsgs.WriteOne(notify);
            StartAddAttackBuff();
        }
    }

    IEnumerator PickupMoney()
    {
        // Shows the 1000-coin alert, hides the drop arrow and queues an update with coin = coinnum
        // + 1000 (e.g. 250 becomes 1250). This method itself does not write PlayerData.
        BattleAlertIcon.Show(BattleAlertIcon.BattleAlertIconType.Coin,1000);
        dropItemArrow.SetActive(false);
        MsgNotifyDungeonPlayerInfo notify = new MsgNotifyDungeonPlayerInfo();
        DungeonPlayerInfo playerInfo = new DungeonPlayerInfo();
        playerInfo.player_id = PlayerData.instance.playerId;
        playerInfo.state = (int)TankController.StateNormal;
        playerInfo.coin = (int)PlayerData.instance.playerInfo.coinnum + 1000;
        notify.data = playerInfo;
        m_kMsgs.WriteOne(notify);

        // The one-second wait lets the alert show before the result dialog, whose close starts the
        // airplane stage.
        yield return new WaitForSeconds(1);

        TutorialManager.Instance.ShowTutorialDropItemFinish(StartAirplaneTutorial);
    }
    #endregion

    #region AddBuff
    void StartAddAttackBuff()
    {
        // The duration comes from buff definition 1, the same id added to buf_type on pickup. The
        // timer counts in seconds because Update adds Time.deltaTime.
        BuffDefine buff = BuffDefine.GetBuffDefine(1);
        mBuffTimer = 0;
        mBuffTime = buff.time;
        mHasBuff = true;
    }

    void RemoveAddAttackBuff()
    {
        // Same player update as on pickup, but with no buf_type added.
        MsgNotifyDungeonPlayerInfo notify = new MsgNotifyDungeonPlayerInfo();
        DungeonPlayerInfo playerInfo = new DungeonPlayerInfo();
        playerInfo.player_id = PlayerData.instance.playerId;
        playerInfo.state = (int)TankController.StateNormal;
        notify.data = playerInfo;
        m_kMsgs.WriteOne(notify);
    }
    #endregion

    #region Airplane
    void StartAirplaneTutorial(DialogState state)
    {
        TutorialManager.Instance.ShowTutorialAirplane(ShowAirplane);
    }

    void ShowAirplane(DialogState state)
    {
        // Queues the prepared notice; 2 s later CreateDropItem adds the drop, and 1 s after that
        // ShowTutorialAITank spawns the last enemy. Invoke looks methods up by name, so renaming
        // these methods breaks the chain without a compile error.
        MsgNotifyPickItemPrepared airplanePrepared = new MsgNotifyPickItemPrepared();
        m_kMsgs.WriteOne(airplanePrepared);
        this.Invoke("CreateDropItem",2.0f);
    }

    void CreateDropItem()
    {
        //创建掉落物
        MsgNotifyAddPickItem dropItem = new MsgNotifyAddPickItem();
        // Type 1 is the value OnPickupDropItem treats as the attack buff.
        PickItemInfo dropItemInfo = new PickItemInfo
        {
            id = 2,
            type = 1,
            born_place = 1,
            count = 1000,
        };
        dropItem.data =dropItemInfo;
        m_kMsgs.WriteOne(dropItem);

        this.Invoke("ShowTutorialAITank", 1.0f);
    }
    #endregion

    /// <summary>
    /// Called from RemoveTankEx once the AI tank has been removed.
    /// </summary>
    void FinishTutorial()
    {
        TutorialManager.Instance.ShowTutorialFinish(ExitTutorialScene);
    }

    void ExitTutorialScene(DialogState state)
    {
        LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_MAIN, true, LoadingScene.LoadType.Common);
    }

    void ShowTutorialAITank()
    {
        // The AI tank R2 has the same stats as the local player's tank but type 1, and its
        // controll_id is the local player's id, unlike R1 which has 0.
        TankData aiTankData = new TankData
        {
            type = 1,
            maxhp = 3000,
            lefthp = 3000,
            damage = 750,
            speed_move = 5400,
            reload_cd = 2700,
            rotation_body = 32,
            rotation_turret = 52,
            fighting_value = 120
        };
        DungeonPlayerInfo playerInfo = new DungeonPlayerInfo
        {
            state = (int)TankController.StateNormal,
            tankdata = aiTankData,
            born_place = 3,
            player_id = aiTankId,
            controll_id = PlayerData.instance.playerId,
            hp = aiTankData.maxhp,
            name = "R2"
        };

        MsgNotifyPlayerAdd addPlayer = new MsgNotifyPlayerAdd();
        addPlayer.data.Add(playerInfo);
        m_kMsgs.WriteOne(addPlayer);
    }

    /// <summary>
    /// Delivers queued messages first, then advances the buff timer. When the timer passes the buff
    /// duration, the flag and timer reset and the removal update is queued once.
    /// </summary>
    void Update()
    {
        ReceiveMsgs();

        if (mHasBuff)
        {
            mBuffTimer += Time.deltaTime;
            if (mBuffTimer > mBuffTime)
            {
                mBuffTimer = 0;
                mHasBuff = false;
                RemoveAddAttackBuff();
            }
        }
    }


    /// <summary>
    /// Reacts only to outgoing messages (send true), and plays the server's side for a frame sync
    /// request whose fire field is 1.
    /// </summary>
    private void OnReceiveClientMsg(Msg msg, bool send)
    {
        if (!send)
        {
            return;
        }
        if (msg is MsgRequestFrameSync)
        {
            MsgRequestFrameSync msgFrameSync = msg as MsgRequestFrameSync;
            // Only the first entry of data is read.
            PlayerFrameSyncInfo singleInfo = msgFrameSync.data[0];

            if (singleInfo.fire == 1)
            {
                DungeonPlayerInfo playerInfo = DungeonManager.instance.GetPlayer(singleInfo.targetid);
                if (playerInfo != null)
                {
                    // A shot whose target is the local player's own id deals no damage here, but
                    // the dead-state check below still runs.
                    if (singleInfo.targetid != PlayerData.instance.playerId)
                    {
                        // With the buff a hit removes maxhp / 1, the whole bar; without it a hit
                        // removes maxhp / 3 by integer division. For example, R1 at 300 loses 100
                        // per hit and is dead on the third, while R2 at 3000 loses 1000 per hit.
                        int damage = mHasBuff ? playerInfo.tankdata.maxhp / 1 : playerInfo.tankdata.maxhp / 3;
                        playerInfo.hp -= damage;
                        playerInfo.state = (int)TankController.StateNormal;
                        // Hp is clamped at 0 and the state set to dead. The queued frame sync
                        // carries both the shot info and the updated player.
                        if (playerInfo.hp <= 0)
                        {
                            playerInfo.hp = 0;
                            playerInfo.state = (int)TankController.StateDead;
                        }
                        MsgNotifyFrameSync syncInfo = new MsgNotifyFrameSync();
                        syncInfo.data.Add(singleInfo);
                        syncInfo.player_update.Add(playerInfo);
                        m_kMsgs.WriteOne(syncInfo);
                    }

                    // Only the fixed tank (id 100) leaves a coin drop of type 8, at the target
                    // position given in the request. Every dead target is queued for removal 2
                    // seconds later.
                    if (playerInfo.state == TankController.StateDead)
                    {
                        if (playerInfo.player_id == fixedTankId)
                        {
                            dropItemArrow.SetActive(true);
                            MsgNotifyAddPickItem dropitem = new MsgNotifyAddPickItem();
                            PickItemInfo dropItemInfo = new PickItemInfo
                            {
                                id = 1,
                                type = 8,
                                born_place = 0,
                                pos_x = singleInfo.target_posx,
                                pos_z = singleInfo.target_posz,
                                count = 1000,
                                time = 0,
                            };
                            dropitem.data =dropItemInfo;
                            m_kMsgs.WriteOne(dropitem);
                        }

                        removePlayerList.Add(playerInfo.player_id);
                        // RemoveTankEx empties the whole list, so ids queued by earlier calls are
                        // handled by whichever delayed call runs first.
                        this.Invoke("RemoveTankEx",2f);
                    }
                }
            }
        }
    }

    void RemoveTankEx()
    {
        // Each id gets a MsgNotifyPlayerLeave, and removing the AI tank (id 200) opens the final
        // dialog.
        while (removePlayerList.Count>0)
        {
            var playerId = removePlayerList[0];
            removePlayerList.RemoveAt(0);

            var leave = new MsgNotifyPlayerLeave();
            leave.playerid = playerId;
            m_kMsgs.WriteOne(leave);

            if (playerId == aiTankId)
            {
                FinishTutorial();
            }
        }
    }

    /// <summary>
    /// Drains the ring buffer until ReadOne returns null, firing each message into the client's
    /// normal handling in queue order.
    /// </summary>
    private void ReceiveMsgs()
    {
        while (true)
        {
            Msg msg = m_kMsgs.ReadOne();
            if (msg == null)
            {
                break;
            }
            OzTcpClient.instance.FireMsg(msg);
        }
    }
}
