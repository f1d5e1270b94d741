/*
 * Keeps the client's list of dungeon players and pick items, filled from server notifications, and
 * passes the players and items it receives on to GameController when one exists. Init registers
 * the network listeners and empties both dictionaries. StartFrameCount calls Init and ties a local
 * clock to a server frame, so GetCurrentFrame and GetRemainTime are worked out from real time.
 * Player add, leave and sync messages update mMapPlayer, copy the local player's camp and hitman
 * id into PlayerData, and raise OnPlayerChange. A game-over notice either runs GameOverHandler or,
 * when nothing is subscribed, asks the server to leave; the server's reply then loads the main
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class DungeonManager
{
    public delegate void PlayerChange();
    /// <summary>
    /// Raised once after a player add message, a player leave message, or a merged sync update of a
    /// known player.
    /// </summary>
    public static event PlayerChange OnPlayerChange;

    /// <summary>
    /// Stored in Time.realtimeSinceStartup seconds, so it compares directly with that clock in
    /// GetRemainTime.
    /// </summary>
    private float EndGameTime;		//the time of game end
    
	public delegate void GameOverDelegate();
	public static event GameOverDelegate GameOverHandler;
    
    
    /// <summary>
    /// Server frame number given to StartFrameCount; GetCurrentFrame counts forward from it.
    /// </summary>
    private uint FrameStart;		//the passed frame time
    /// <summary>
    /// Local realtimeSinceStartup value taken at the same moment as FrameStart.
    /// </summary>
    private float FrameStartTime;	//the start time of game
    /// <summary>
    /// Logic frames per second. It turns elapsed seconds into frames and remaining frames into
    /// seconds.
    /// </summary>
    public static float GameLogicFrame = 60f; //the frame of logic
    
    public static uint SyncFrame = 60;	//the interval of sync message 'MsgNotifyFrameSync'
    public static uint PredictFrame = 20;	
    public static uint InviteDungeonId;
    /// <summary>
    /// About 1/60, matching GameLogicFrame's default, but it is not computed from it, so changing
    /// one leaves the other as it is.
    /// </summary>
    public static float LogicFrameTime = 0.0166666675f;

    private BattleType mBattleType = BattleType.NONE;
    public static game_common.net_msg.ServerStateForClient DungonServerLine;

    /// <summary>
    /// Keyed by player_id. An add message replaces the whole entry, while a sync update merges into
    /// the existing object.
    /// </summary>
    Dictionary<uint, DungeonPlayerData> mMapPlayer = new Dictionary<uint, DungeonPlayerData>();
    /// <summary>
    /// Keyed by item id, and kept even without a GameController so OnGameControllerStart can replay
    /// the items later.
    /// </summary>
    Dictionary<uint, game_common.net_msg.PickItemInfo> mPickItems = new Dictionary<uint, game_common.net_msg.PickItemInfo>();
    List<uint> rank_list = new List<uint>();

    public static DungeonManager instance
    {
        get
        {
            return NSingleton.GetScriptSingleton<DungeonManager>(true);
        }
    }

    /// <summary>
    /// Init can play
    /// </summary>
    public void Init() 
    {
        // Each listener sends one message type to the matching handler in the messages region
        // below.
        OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgNotifyPlayerAdd>
            (OnPlayerAdd);
        OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgNotifyPlayerLeave>
            (OnPlayerLeave);
        OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgNotifyFrameSync>
            (OnFrameSync);
        OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgNotifyAddPickItem>
            (OnAddPickItem);

        OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgNotifyPickItemPrepared>
            (OnPickItemPre);

        OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgNotifyDungeonPlayerInfo>
            (OnNotifyDungeonPlayerInfo);
        
        OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgNotifyHint>
            (OnNotifyHint);

        OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgNotifyRankList>
            (OnRankList);
        
        OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgNotifyGameOver>
            (OnGameOver);
        OzNet.Client.OzTcpClient.instance.AddMessageListener<game_common.net_msg.MsgResponseLeaveDungeon>
            (OnLeaveDungeon);

        // Clearing here means a new session begins empty and is filled only by the server's add
        // notifications.
        mMapPlayer.Clear();
        mPickItems.Clear();
    }

    /// <summary>
    /// Reset, stop play
    /// </summary>
    public void Clear()
    {
        // Unlike Init, this leaves the listeners registered and also resets the battle type and
        // the local camp and hitman id.
        mMapPlayer.Clear();
        mPickItems.Clear();

        mBattleType = BattleType.NONE;
        PlayerData.instance.myCamp = 0;
        PlayerData.instance.hitManID = 0;
    }

    public void StartFrameCount(uint iFrame, uint iFrameLeft)
    {
        Init();

        // Example: iFrame 600 and iFrameLeft 10800 at 60 frames per second set EndGameTime to 180
        // seconds after now.
        FrameStart = iFrame;
        float FrameLeft = (float)iFrameLeft;
        FrameStartTime = Time.realtimeSinceStartup;
		EndGameTime = FrameStartTime + FrameLeft / GameLogicFrame;
    }

    /// <returns>the current frame of logic, which starts from server</returns>
    public uint GetCurrentFrame()
    {
        float nCurTime = Time.realtimeSinceStartup;
        float PassSeconds = nCurTime - FrameStartTime;
        float PassedLogicFrame = PassSeconds * GameLogicFrame;
        // Example: 2.5 seconds after StartFrameCount(600, …) gives 150 passed frames, so 750. The
        // cast drops the fraction of a frame.
        uint nCurFrame = (uint)PassedLogicFrame + FrameStart;
        return nCurFrame;
    }

    public float GetRemainTime()
    {
        float nCurTime = Time.realtimeSinceStartup;
        // Clamps to zero once the end time has passed, so callers never get a negative value.
        if (EndGameTime < nCurTime)
        {
            return 0;
        }
        return EndGameTime - nCurTime;
    }

    
    /// <summary>
    /// Replays the stored state into a controller created after messages arrived, so players and
    /// items received earlier are still shown.
    /// </summary>
    public void OnGameControllerStart(GameController controller)
    {
        foreach (KeyValuePair<uint, DungeonPlayerData> kItem in mMapPlayer)
        {
            controller.AddPlayer(kItem.Value);
        }
        foreach (KeyValuePair<uint, game_common.net_msg.PickItemInfo> kItem in mPickItems)
        {
            controller.AddPickItem(kItem.Value);
        }
    }

    /// <returns>null:nothing</returns>
    public game_common.net_msg.PickItemInfo GetItem(uint iItemId)
    {
        // Returns null for an unknown id instead of letting the indexer throw.
        if (!mPickItems.ContainsKey(iItemId))
        {
            return null;
        }
        return mPickItems[iItemId];
    }

    public game_common.net_msg.DungeonPlayerInfo GetPlayer(uint iPlayerId) 
    {
        if (!mMapPlayer.ContainsKey(iPlayerId))
        {
            return null;
        }
        // Returns the stored DungeonPlayerData typed as DungeonPlayerInfo, or null for an unknown
        // id.
        return mMapPlayer[iPlayerId];
    }

    public Dictionary<uint, DungeonPlayerData> GetAllPlayer
    {
        // Hands out the live dictionary, not a copy, so changes made by callers change this
        // manager's state.
        get { return mMapPlayer; }
    }

    #region messages

    public void OnPlayerAdd(ProtoBuf.Net.Msg msg, ProtoBuf.Net.MsgRouter target)
    {
        game_common.net_msg.MsgNotifyPlayerAdd Data = (game_common.net_msg.MsgNotifyPlayerAdd)msg;
        foreach (game_common.net_msg.DungeonPlayerInfo kItem in Data.data)
        {
            // A fresh object replaces any existing entry, so a player sent again loses whatever
            // sync updates were merged into the old one.
            DungeonPlayerData kNewData = new DungeonPlayerData();
            kNewData.SetData(kItem);
            if (mMapPlayer.ContainsKey(kItem.player_id))
            {
                mMapPlayer[kItem.player_id] = kNewData;
            }
            else
            {
                mMapPlayer.Add(kItem.player_id, kNewData);
            }

            // When the entry is the local player, its camp and hitman id are mirrored into
            // PlayerData.
            if (kItem.player_id == PlayerData.instance.playerId)
            {
                PlayerData.instance.myCamp = kItem.camp;
                PlayerData.instance.hitManID = kItem.hitman_id;
            }

            if (GameController.instance != null)
            {
                GameController.instance.AddPlayer(kItem);
            }
        }
        // Pick items in the same message are stored by id the same way, replacing duplicates.
        foreach (game_common.net_msg.PickItemInfo kItem in Data.pick_items)
        {
            if (mPickItems.ContainsKey(kItem.id))
            {
                mPickItems[kItem.id] = kItem;
            }
            else
            {
                mPickItems.Add(kItem.id, kItem);
            }

            if (GameController.instance != null)
            {
                GameController.instance.AddPickItem(kItem);
            }
        }

        // Raised once per message, after all players and items are stored.
        if (OnPlayerChange != null)
        {
            OnPlayerChange();
        }
    }

    /// <summary>
    /// 人物离开
    /// </summary>
    public void OnPlayerLeave(ProtoBuf.Net.Msg msg, ProtoBuf.Net.MsgRouter target)
    {
        game_common.net_msg.MsgNotifyPlayerLeave data = (game_common.net_msg.MsgNotifyPlayerLeave)msg;
        // Dictionary.Remove on an id that is not present does nothing, so a repeated leave message
        // is harmless.
        mMapPlayer.Remove(data.playerid);
        if (GameController.instance != null)
        {
            GameController.instance.RemovePlayer(data.playerid);
        }
        
        if (OnPlayerChange != null)
        {
            OnPlayerChange();
        }
    }

    /// <summary>
    /// Merges a partial player update into the stored entry. Updates for players not in mMapPlayer
    /// are ignored.
    /// </summary>
    void UpdateSyncData(game_common.net_msg.DungeonPlayerInfo info)
    {
        if (mMapPlayer.ContainsKey(info.player_id))
        {
            DungeonPlayerData Data = mMapPlayer[info.player_id];
            if (info.player_id == PlayerData.instance.playerId)
            {
                // Gains are computed before the merge, while Data still holds the old values.
                // Example: stored gold 100 and incoming 130 show +30. An incoming zero, or a value
                // no higher than the stored one, shows nothing.
                if (info.gold != 0 && info.gold > Data.gold)
                {
                    BattleAlertIcon.Show(BattleAlertIcon.BattleAlertIconType.Gold, info.gold - Data.gold);
                }
                if (info.score != 0 && info.score > Data.score)
                {
                    BattleAlertIcon.Show(BattleAlertIcon.BattleAlertIconType.Score, info.score - Data.score);
                }
                if (info.coin != 0 && info.coin > Data.coin)
                {
                    BattleAlertIcon.Show(BattleAlertIcon.BattleAlertIconType.Coin, info.coin - Data.coin);
                }
                if (info.energy != 0 && info.energy > Data.energy)
                {
                    BattleAlertIcon.Show(BattleAlertIcon.BattleAlertIconType.Energy, info.energy - Data.energy);
                }
            }
            // Check, Merge and Assign run in this order on the stored object, so later readers see
            // the merged values.
            Data.Check();
            game_common.net_msg.DungeonPlayerInfoHelper.Merge(Data, info);
            Data.Assign();
            // Camp and hitman id are read again after the merge, so a change in the update reaches
            // PlayerData.
            if (Data.player_id == PlayerData.instance.playerId)
            {
                PlayerData.instance.myCamp = Data.camp;
                PlayerData.instance.hitManID = Data.hitman_id;
            }
            if (GameController.instance != null)
            {
                GameController.instance.UpdateSyncData(Data);
            }
            if (OnPlayerChange != null)
            {
                OnPlayerChange();
            }
        }
    }
    public void OnNotifyDungeonPlayerInfo(ProtoBuf.Net.Msg msg, ProtoBuf.Net.MsgRouter target)
    {
        game_common.net_msg.MsgNotifyDungeonPlayerInfo data = (game_common.net_msg.MsgNotifyDungeonPlayerInfo)msg;
        UpdateSyncData(data.data);
    }

    public void OnRankList(ProtoBuf.Net.Msg msg, ProtoBuf.Net.MsgRouter target)
    {
        game_common.net_msg.MsgNotifyRankList data = (game_common.net_msg.MsgNotifyRankList)msg;

        rank_list.Clear();
        rank_list.AddRange(data.rank_list);
    }

    public void OnNotifyHint(ProtoBuf.Net.Msg msg, ProtoBuf.Net.MsgRouter router)
    {
        game_common.net_msg.MsgNotifyHint data = (game_common.net_msg.MsgNotifyHint)msg;
        // Hints that name a player not in the roster are dropped without an alert.
        if (!mMapPlayer.ContainsKey(data.hit_id)
            || !mMapPlayer.ContainsKey(data.target_id))
        {
            return;
        }
        
        game_common.net_msg.DungeonPlayerInfo hitInfo = mMapPlayer[data.hit_id];
        game_common.net_msg.DungeonPlayerInfo targetInfo = mMapPlayer[data.target_id];

        bool is_main = data.hit_id == PlayerData.instance.playerId;
        // The killer's name is yellow when it is the local player and light blue otherwise; the
        // target's name is always light blue.
        string strDisplay = string.Format("{0} [EE4634]击毁[-] [A6EFFC]{1}[-]", 
            is_main ? "[FFF06D]" + hitInfo.name + "[-]" : "[A6EFFC]" + hitInfo.name + "[-]", targetInfo.name);

        /// 如果此玩家在杀死我的玩家列表有则显示复仇
        if (data.revenge > 0)
        {
            strDisplay += " [EE4634], 复仇[-]";
        }

        Dialog.Alert(strDisplay, Color.white, AlertType.TOPLEFT, DialogFadeType.ToUp, 3f);
        // The kill effect plays only when the local player made the kill.
        if (hitInfo.player_id == PlayerData.instance.playerId)
        {
            if (GameUIController.ShowKillEffect != null)
            {
                GameUIController.ShowKillEffect(data.destroyed, data.score, targetInfo.player_id);
            }
        }
        // In team battles, when the local player is killed, the camera switches to the killer's
        // tank and the death UI gets the killer's name.
        if (targetInfo.player_id == PlayerData.instance.playerId && instance.BattleType == BattleType.TEAM)
        {
            GameObject target = GameController.instance.FindTankObject(hitInfo.player_id);
            PlayerController other = target.GetComponent<PlayerController>();
            TankController kTank = target.GetComponent<TankController>();
            CameraSmoothFollow.Instance.SetFocusTarget(other.tankCameraTag, kTank);
            if (GameUIController.OnMainPlayerDead != null)
            {
                GameUIController.OnMainPlayerDead(hitInfo.name);
            }

        }
    }

    public void OnGameOver(ProtoBuf.Net.Msg msg, ProtoBuf.Net.MsgRouter target)
    {
        // The local player must be in mMapPlayer here; the dictionary indexer throws
        // KeyNotFoundException otherwise.
        game_common.net_msg.DungeonPlayerInfo data = mMapPlayer[PlayerData.instance.playerId];
        PlayerData.instance.dungeonPlayerInfo = data;
		GameSceneManager.instance.SceneState = GameSceneManager.GameState.GAME_OVER;
        PlayerData.instance.dungeonInfo.Reset();

        // A subscriber decides when to leave. With no subscriber, the leave request is sent right
        // away.
        if (GameOverHandler != null)
        {
            GameOverHandler();            
        }
        else
        {
            game_common.net_msg.MsgRequestLeaveDungeon kMsg = new game_common.net_msg.MsgRequestLeaveDungeon();
            OzNet.Client.OzTcpClient.instance.SendMsg(kMsg);
        }
    }
    public void OnLeaveDungeon(ProtoBuf.Net.Msg msg, ProtoBuf.Net.MsgRouter target)
    {
        // The reply to the leave request loads the main scene.
        LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_MAIN, true, LoadingScene.LoadType.Common);
    }

    void OnPickItemPre(ProtoBuf.Net.Msg msg, ProtoBuf.Net.MsgRouter target)
    {
        // Announces the prepared drop and, when a controller exists, adds the airplane.
        Dialog.Alert(StringUtil.DropItemPrepared);
        if (GameController.instance != null)
        {
            GameController.instance.AddAirPlane();
        }
    }

    #region sync data
    public void OnAddPickItem(ProtoBuf.Net.Msg msg, ProtoBuf.Net.MsgRouter target)
    {
        game_common.net_msg.MsgNotifyAddPickItem Data = (game_common.net_msg.MsgNotifyAddPickItem)msg;

        if (GameController.instance != null)
        {
            DropItem item = GameController.instance.AddPickItem(Data.data);
        }
        // Stored whether or not a controller exists, and replaced if the id is already known.
        if (mPickItems.ContainsKey(Data.data.id))
        {
            mPickItems[Data.data.id] = Data.data;
        }
        else
        {
            mPickItems.Add(Data.data.id, Data.data);
        }
    }

    /// <summary>
    /// Removes only the local record; GameController is not told.
    /// </summary>
    public void RemovePickItem(game_common.net_msg.PickItemInfo kItem)
    {
        if (mPickItems.ContainsKey(kItem.id))
        {
            mPickItems.Remove(kItem.id);
        }
    }

    public void OnFrameSync(ProtoBuf.Net.Msg msg, ProtoBuf.Net.MsgRouter target)
    {
        game_common.net_msg.MsgNotifyFrameSync Data = (game_common.net_msg.MsgNotifyFrameSync)msg;
        // The whole message is skipped when there is no GameController, including the
        // player_update merges below.
        if (GameController.instance != null)
        {
            foreach (game_common.net_msg.PlayerFrameSyncInfo kPlayerData in Data.data)
            {
                if (mMapPlayer.ContainsKey(kPlayerData.playerid))
                {
                    //mMapPlayer彻底算数据存档，mPlayerController预测数据
                    game_common.net_msg.DungeonPlayerInfo PlayerData = mMapPlayer[kPlayerData.playerid];
                    // Passes the stored player record together with this frame's sync info, for
                    // players already in the roster.
                    GameController.instance.OnFrameSync(PlayerData, kPlayerData);
                }
            }

            foreach (game_common.net_msg.DungeonPlayerInfo kPlayerData in Data.player_update)
            {
                UpdateSyncData(kPlayerData);
            }
        }
    }
    #endregion
    #endregion

    public BattleType BattleType
    {
        get { return mBattleType; }
    }

    /// <summary>
    /// The wire value is cast straight to BattleType, so it must match the enum's numeric values.
    /// </summary>
    public void SetBattleType(uint type)
    {
        mBattleType = (BattleType)type;
    }
}
