/*
 * Runs the client's network session as a chain of server connections and message handlers. The
 * chain goes from the area server through login, area choice, character creation and line
 * selection to the game server, then on to dungeon entry and reconnect detection. Every step is a
 * handler registered on the shared OzTcpClient, and each success path sends the request whose
 * reply triggers the next handler, so the server's replies set the order rather than direct calls.
 * Each connection hop closes the socket, subscribes a connect-result callback that removes itself
 * on its first call, and connects again. Progress is shared through PlayerData, DungeonManager and
 * SceneState, which Update polls every frame to notice a dropped connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf.Net;
using game_common.net_msg;
using OzNet.Client;

public class GameSceneManager
{
    /// <summary>
    /// Read by Update to decide whether a lost connection should start a reconnect; the dungeon
    /// handlers set it to LOGIN before going back through the login server, and OnResponseRefresh
    /// sets it to GAME.
    /// </summary>
    public GameState SceneState;
    public GameSceneManager()
    {
    }

    /// <summary>
    /// Callers share one instance obtained from NSingleton rather than constructing their own.
    /// </summary>
    public static GameSceneManager instance
    {
        get
        {
            return NSingleton.GetScriptSingleton<GameSceneManager>(true);
        }
    }
    private float ReconnectTime;
    /// <summary>
    /// Guards OnInit so that the global listeners are registered only once however often OnInit is
    /// called.
    /// </summary>
    private bool bInited;
    private uint mTotalAreaCount = 0;
    /// <summary>
    /// Number of areas per group, so group g covers area ids g*10+1 through (g+1)*10.
    /// </summary>
    public readonly uint AreaShowNum = 10;
    /// <summary>
    /// Cache of area-info replies keyed by group index; once a group is stored, GetAreaInfo answers
    /// from here without a new request.
    /// </summary>
    private System.Collections.Generic.Dictionary<uint, MsgResponseAreaInfo> mMapArea = new System.Collections.Generic.Dictionary<uint, MsgResponseAreaInfo>();
    /// <summary>
    /// Pending callback from ConnectAreaServer, invoked at most once with the outcome and then set
    /// to null.
    /// </summary>
    private VersionInfoDelegate mVersionCallback = null;
    public delegate void VersionInfoDelegate(bool result, uint areaCount);

    /// <summary>
    /// Group index of the one outstanding area-info request; OnGetAreaInfo files the reply under
    /// this key.
    /// </summary>
    private uint mCurrentIndex = 0;
    private AreaInfoDelegate mAreaInfoCallback = null;
    /// <summary>
    /// True while an area-info request is in flight; GetAreaInfo ignores new uncached requests
    /// until OnGetAreaInfo clears it.
    /// </summary>
    private bool mIsGetAreaInfo = false;
    public delegate void AreaInfoDelegate(uint index, MsgResponseAreaInfo info, uint areaCount);
    public enum GameState
    {
        NONE = 0,
        WELCOME = 1,
        LOGIN = 2,
        GAME = 3,
        GAME_OVER = 4,
        RECONNECT = 5,
    }

    /// <summary>
    /// Called every frame by the owner with the frame time; it pumps the TCP client so its handlers
    /// run, and it detects a lost connection.
    /// </summary>
    public void Update(float deltaTime)
    {
        // Runs whenever the main camera's aspect is anything other than exactly 1.78f, and
        // rescales only when the screen is taller than 720 pixels.
        if (UnityEngine.Camera.main != null && UnityEngine.Camera.main.aspect != 1.78f)
        {
            int w = UnityEngine.Screen.currentResolution.width;
            int h = UnityEngine.Screen.currentResolution.height;
            if (h > 720)
            {
                // Keeps the screen's aspect ratio at a height of 720, e.g. 1920x1080 gives
                // 1920/1080*720 = 1280, so the resolution becomes 1280x720 full screen.
                float ww = (float)w/h*720;//有小数，用不同平台都可以匹配
                UnityEngine.Screen.SetResolution((int)ww, 720, true);
            }
        }

        // Must run before the isConnected checks, because the client updates its connection state
        // and dispatches received messages here.
        OzTcpClient.instance.Update(deltaTime);
        if (!OzTcpClient.instance.isConnected && SceneState == GameState.GAME)
        {
            DebugConsole.Log(string.Format("Reconnect On Game..."));
            ProtoBuf.Net.Logger.Log(string.Format("Reconnect On Game... "), ProtoBuf.Net.LogLevel.Err);
            // Moving to RECONNECT makes this branch fire once per drop instead of every frame
            // while the socket stays down.
            SceneState = GameState.RECONNECT;
            Dialog.ShowReconnect("重连中....");
        }
        // Same reconnect trigger for a connection lost on the game-over screen; drops in any other
        // state are not handled here.
        if (!OzTcpClient.instance.isConnected && SceneState == GameState.GAME_OVER )
        {
            DebugConsole.Log(string.Format("Reconnect On GameOver..."));
            ProtoBuf.Net.Logger.Log(string.Format("Reconnect On GameOver... "), ProtoBuf.Net.LogLevel.Err);
            SceneState = GameState.RECONNECT;
            Dialog.ShowReconnect("重连中....");
        }
    }

    /// <summary>
    /// Registers listeners for messages that can arrive at any point in the session (cheat notice,
    /// kick, server time, dungeon entry) and the escape-key notice.
    /// </summary>
    public void OnInit()
    {
       if (!bInited)
       {
           OzTcpClient.instance.AddMessageListener<MsgNotifyCheat>(OnResponseNotifyCheat);
           OzTcpClient.instance.AddMessageListener<MsgKickByServer>(OnResponseKickByServe);
           OzTcpClient.instance.AddMessageListener<MsgServerTime>(OnResponseMsgServerTime);
           OzTcpClient.instance.AddMessageListener<MsgResponseEnterDungeon>(OnResponseEnterDungeon);
           Notice.OnNotifyEscGame.Listen(OnResponseEscGame);
           bInited = true;
       }
    }
    /// <summary>
    /// Registers the handlers of the login and area chain; callers run RemoveMessageListener first
    /// so that a handler is not registered twice.
    /// </summary>
    private void AddMessageListener()
    {
        // Login
        OzTcpClient.instance.AddMessageListener<MsgResponseLogin>(OnResponseLogin);
        OzTcpClient.instance.AddMessageListener<MsgResponseChooseArea>(OnResponseChooseArea);
        OzTcpClient.instance.AddMessageListener<MsgResponseSelectLine>(OnResponseSelectLine);
        OzTcpClient.instance.AddMessageListener<MsgResponseCreatePlayer>(OnResponseCreatePlayer);
        OzTcpClient.instance.AddMessageListener<MsgResponseCheckServer>(OnResponseCheckServer);
        OzTcpClient.instance.AddMessageListener<MsgMapURL>(OnMapUrl);
        OzTcpClient.instance.AddMessageListener<MsgResponseRefresh>(OnResponseRefresh);
        OzTcpClient.instance.AddMessageListener<MsgResponsePublishVersion>(OnGetServerVersion);
        OzTcpClient.instance.AddMessageListener<MsgResponseAreaInfo>(OnGetAreaInfo);
        OzTcpClient.instance.AddMessageListener<MsgNotifyInviteEnterDungeon>(OnNotifyInviteEnterDungeon);
    }

    /// <summary>
    /// Handles a dungeon invitation. A line id of 0 means the dungeon can be entered on the current
    /// line; otherwise the client must change lines through the login server.
    /// </summary>
    public void OnNotifyInviteEnterDungeon( Msg msg, MsgRouter target)
    {
        MsgNotifyInviteEnterDungeon notify = (MsgNotifyInviteEnterDungeon)msg;
        if (notify.lineid == (uint)0)
        {
            MsgRequestEnterDungeon request = new MsgRequestEnterDungeon();
            request.invite_dungeonid = notify.dungeonid;
            OzTcpClient.instance.SendMsg(request);
        }
        else
        {
            // These two statics are read later in the login chain: OnResponseCheckServer selects
            // this line, and OnMapUrl sends the enter request with the invite id and then clears
            // both.
            DungeonManager.DungonServerLine = new ServerStateForClient() { ip = notify.ip, port = notify.port, id = notify.lineid };
            DungeonManager.InviteDungeonId = notify.dungeonid;
            instance.SceneState = GameState.LOGIN;
            instance.OnConnectLoginInScene(PlayerData.instance.loginServerIP.IP, PlayerData.instance.loginServerIP.Port);
            // A waiting dialog with Single.MaxValue as its duration; it is closed by
            // OnResponseEnterDungeon or OnLoginConnected's failure branch.
            Dialog.ShowWaiting(string.Empty, Single.MaxValue);
        }
        // Battle team info is cleared in both branches.
        LocalGuildInfo.instance.ClearBattleTeamInfo();
    }

    /// <summary>
    /// Handles the reply to an enter-dungeon request, either by redirecting to another line or by
    /// loading the dungeon scene.
    /// </summary>
    public void OnResponseEnterDungeon(Msg msg, MsgRouter target)
    {
        MsgResponseEnterDungeon msgRes = (MsgResponseEnterDungeon)msg;
        // Any non-empty failure reason stops here after closing the waiting dialog, and no scene
        // change happens.
        if (msgRes.failreason.Length > 0)
        {
            DebugConsole.Log(string.Format("Enter Dungeon fail, error:{0}", msgRes.failreason));
            ProtoBuf.Net.Logger.Log(string.Format("Enter Dungeon fail, error:{0}", msgRes.failreason), ProtoBuf.Net.LogLevel.Err);
            Dialog.CloseWaiting();
            return;
        }
        Dialog.CloseWaiting();
        // A non-zero otherlineid means the dungeon lives on another line; the same login-server
        // detour as an invite is used, and OnMapUrl later re-sends the enter request on that line.
        if (msgRes.otherlineid != 0)
        {
            DungeonManager.DungonServerLine = new ServerStateForClient()
            {
                ip = msgRes.ip,
                port = msgRes.port,
                id = msgRes.otherlineid
            };
            instance.SceneState = GameState.LOGIN;
            instance.OnConnectLoginInScene(PlayerData.instance.loginServerIP.IP, PlayerData.instance.loginServerIP.Port);
            Dialog.ShowWaiting(string.Empty, Single.MaxValue);
        }
        else
        {
            // The previous dungeon state and any live GameController are torn down before the
            // frame counter and battle type for the new dungeon are set.
            DungeonManager.instance.Clear();
            if (GameController.instance != null)
            {
                GameController.instance.OnDestroy();
            }
            DungeonManager.instance.StartFrameCount(msgRes.framestart, msgRes.frameleft);
            DungeonManager.instance.SetBattleType(msgRes.battletype);
            // The dungeon id and battle type are stored on the player data for later use as rejoin
            // information.
            PlayerData.instance.dungeonInfo.RejoinDungeonId = msgRes.dungeonid;
            PlayerData.instance.dungeonInfo.BattleType = msgRes.battletype;
            // sceneid 0 to 6 each map to a GameUtil scene constant; any other value loads no
            // scene.
            if (msgRes.sceneid == 0)
            {
                LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_GAME_0,false, LoadingScene.LoadType.Common);
            }
            else if (msgRes.sceneid == 1)
            {
            	LoadingScene.Instance.FadeAndLoadLevel (GameUtil.SCENE_GAME_1, false, LoadingScene.LoadType.Common);
			}
            else if (msgRes.sceneid == 2)
            {
                LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_GAME_2, false, LoadingScene.LoadType.Common);
            }
            else if (msgRes.sceneid == 3)
            {
                LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_GAME_3, false, LoadingScene.LoadType.Common);
            }
            else if (msgRes.sceneid == 4)
            {
                LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_GAME_4, false, LoadingScene.LoadType.Common);
            }
            else if (msgRes.sceneid == 5)
            {
                LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_GAME_5, false, LoadingScene.LoadType.Common);
            }
            else if (msgRes.sceneid == 6)
            {
                LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_GAME_6, false, LoadingScene.LoadType.Common);
            }
        }
    }

    /// <summary>
    /// Listener for the escape-game notice. The player confirms with a dialog, where Ok quits the
    /// application and any other result cancels the quit.
    /// </summary>
    public void OnResponseEscGame()
    {
        Dialog.ShowMessage(StringUtil.EXIT_GAME_TIP,
                            StringUtil.TITLE,
                            delegate(DialogState state)
                            {
                                if (state == DialogState.Ok)
                                {
                                    UnityEngine.Application.Quit();
                                }
                                else 
                                {
                                    UnityEngine.Application.CancelQuit();
                                }
                            },
                            StringUtil.OK,
                            StringUtil.CANCEL);
    }

    /// <summary>
    /// Sets the shared TimerTicker clock from the server's timestamp; OnMapUrl requests this
    /// message on the normal login path.
    /// </summary>
    public void OnResponseMsgServerTime(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        MsgServerTime msgRes = (MsgServerTime)msg;
        TimerTicker.instance.time = msgRes.timestamp;
    }

    /// <summary>
    /// Reacts to the server's cheat notice; whatever the dialog result, the player is returned to
    /// the login scene.
    /// </summary>
    public void OnResponseNotifyCheat(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        MsgNotifyCheat msgRes = (MsgNotifyCheat)msg;
        Dialog.ShowMessage(StringUtil.CHECK_ACCELERATOR_TIP,
                            StringUtil.TITLE,
                            delegate(DialogState state)
                            {
                                LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_LOGIN, false, LoadingScene.LoadType.Common);
                            },
                            StringUtil.OK,
                            string.Empty);
    }

    /// <summary>
    /// Same handling as the cheat notice, with the kick text: the dialog's callback always loads
    /// the login scene.
    /// </summary>
    public void OnResponseKickByServe(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        MsgKickByServer msgRes = (MsgKickByServer)msg;
        Dialog.ShowMessage(StringUtil.KICK_PLAYER_TIP,
                            StringUtil.TITLE,
                            delegate(DialogState state)
                            {
                                LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_LOGIN, false, LoadingScene.LoadType.Common);
                            },
                            StringUtil.OK,
                            string.Empty);
    }

    /// <summary>
    /// Last step of the normal login chain. It stores the full player info, drops the chain's
    /// listeners, marks the session as GAME so Update begins reconnect detection, and loads the
    /// main scene.
    /// </summary>
    public void OnResponseRefresh(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        MsgResponseRefresh msgRes = (MsgResponseRefresh)msg;
        PlayerInfo playerInfo = msgRes.data;
        PlayerData.instance.playerInfo = playerInfo;
        RemoveMessageListener();
        SceneState = GameState.GAME;
        LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_MAIN, true, LoadingScene.LoadType.Common);
    }
    /// <summary>
    /// Unregisters the login and area handlers listed here. It is called before every
    /// re-registration and on every failure path of the chain.
    /// </summary>
    private void RemoveMessageListener()
    {
        // Login
        OzTcpClient.instance.RemoveMessageListener<MsgResponseLogin>(OnResponseLogin);
        OzTcpClient.instance.RemoveMessageListener<MsgResponseChooseArea>(OnResponseChooseArea);
        OzTcpClient.instance.RemoveMessageListener<MsgResponseSelectLine>(OnResponseSelectLine);
        OzTcpClient.instance.RemoveMessageListener<MsgResponseCreatePlayer>(OnResponseCreatePlayer);
        OzTcpClient.instance.RemoveMessageListener<MsgResponseCheckServer>(OnResponseCheckServer);
        OzTcpClient.instance.RemoveMessageListener<MsgMapURL>(OnMapUrl);
        OzTcpClient.instance.RemoveMessageListener<MsgResponseRefresh>(OnResponseRefresh);
        OzTcpClient.instance.RemoveMessageListener<MsgResponsePublishVersion>(OnGetServerVersion);
        OzTcpClient.instance.RemoveMessageListener<MsgResponseAreaInfo>(OnGetAreaInfo);
    }

    /// <summary>
    /// Reply after MsgSceneLogin on the game server. A non-empty failreason aborts the chain;
    /// otherwise the rejoin key is kept and the next step depends on whether a dungeon line is
    /// pending.
    /// </summary>
    public void OnMapUrl(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        OzTcpClient.instance.RemoveMessageListener<MsgMapURL>(OnMapUrl);
        MsgMapURL msgRes = (MsgMapURL)msg;
        if (msgRes.failreason != string.Empty)
        {
            GameUtil.Log(string.Format("Join Game Failed. {0}", msgRes.failreason));
            RemoveMessageListener();
            // When SceneState is LOGIN the login scene is not reloaded here.
            if (SceneState != GameState.LOGIN)
            {
                LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_LOGIN, false, LoadingScene.LoadType.Common);
            }
            return;
        }
        PlayerData.instance.rejoinKey = msgRes.rejoinkey;
        // A set DungonServerLine means this login was a line change for a dungeon, so the client
        // asks to enter that dungeon instead of refreshing player data.
        if (DungeonManager.DungonServerLine != null)
        {
            GameUtil.Log(string.Format("Join Game Success, Loading room"));
            RemoveMessageListener();
            
            MsgRequestEnterDungeon request = new MsgRequestEnterDungeon();
            request.changeline = DungeonManager.DungonServerLine.id;
            request.invite_dungeonid = DungeonManager.InviteDungeonId;
            // Both statics are cleared before sending, so a later ordinary login does not repeat
            // the dungeon request.
            DungeonManager.InviteDungeonId = 0;
            DungeonManager.DungonServerLine = null;
            OzTcpClient.instance.SendMsg(request);
        }
        else
        {
            LoginAdapter.instance.RequestSetLoginGameLog();
            // The time and refresh requests are answered by OnResponseMsgServerTime and
            // OnResponseRefresh, and the refresh reply finishes the login.
            OzTcpClient.instance.SendMsg(new MsgServerTime());
            OzTcpClient.instance.SendMsg(new MsgRefresh());  
        }
    }

    /// <summary>
    /// Connect-result callback for the game server. It removes itself first so it fires once, and
    /// on success it logs into the scene server with the playerId and verifyCode gathered earlier
    /// in the chain.
    /// </summary>
    public void OnGameConnected(bool bValue)
    {
        OzTcpClient.instance.connectResultHandler -= OnGameConnected;
        if (bValue)
        {
            // 再次登陆场景服务器
            MsgSceneLogin request = new MsgSceneLogin();
            request.playerid = PlayerData.instance.playerId;
            request.verifycode = PlayerData.instance.verifyCode;
            OzTcpClient.instance.SendMsg(request);
        }
        else
        {
            GameUtil.Log(string.Format("Connect Login Server Failed. {0}", PlayerData.instance.accountName));
            
        }
    }

    /// <summary>
    /// Reconnects straight to a game server and re-registers the chain handlers; the dungeon state
    /// is cleared before the old socket is closed.
    /// </summary>
    public void OnConnenctGameInScene(string ip, int port)
    {
        RemoveMessageListener();
        AddMessageListener();
        DungeonManager.instance.Clear();
        OzTcpClient.instance.Close();
        OzTcpClient.instance.Connect(ip, port);
        OzTcpClient.instance.connectResultHandler += OnGameConnected;
    }

    /// <summary>
    /// Handles line selection. On success it saves the verify code and game server address, then
    /// switches the socket from the login server to that game server.
    /// </summary>
    public void OnResponseSelectLine(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        OzTcpClient.instance.RemoveMessageListener<MsgResponseSelectLine>(OnResponseSelectLine);
        MsgResponseSelectLine msgRes = (MsgResponseSelectLine)msg;
        if (msgRes.failreason != string.Empty)
        {
            GameUtil.Log(string.Format("Select Line Failed.{0} ", msgRes.failreason));
            RemoveMessageListener();
            OnNetError();
            return;
        }
        GameUtil.Log(string.Format("Join game. "));
        PlayerData.instance.verifyCode = msgRes.verifycode;
        PlayerData.instance.gameServerIP = new PlayerData.IPInfo() { IP=msgRes.ip, Port=(int)msgRes.port };
        OzTcpClient.instance.Close();
        // The connect-result callback is subscribed before Connect, so the result of this
        // connection reaches OnGameConnected.
        OzTcpClient.instance.connectResultHandler += OnGameConnected;
        OzTcpClient.instance.Connect(msgRes.ip, (int)msgRes.port);
    }

    /// <summary>
    /// Picks the game-server line to join. An empty server list is treated as a network error.
    /// </summary>
    public void OnResponseCheckServer(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        OzTcpClient.instance.RemoveMessageListener<MsgResponseCheckServer>(OnResponseCheckServer);
        MsgResponseCheckServer msgRes = (MsgResponseCheckServer)msg;
        if (msgRes.server.Count > 0)
        {
            MsgRequestSelectLine request = new MsgRequestSelectLine();
            request.playerid = PlayerData.instance.playerId;
            request.username = PlayerData.instance.accountName;
            // A pending dungeon line overrides the normal choice, and that line id is requested
            // regardless of its load level.
            if (DungeonManager.DungonServerLine != null)
            {
                request.serverid = DungeonManager.DungonServerLine.id;
                OzTcpClient.instance.SendMsg(request);
            }
            else
            {
                // 检测是否有挤爆的线，如果有选其他线
                msgRes.server.Sort((item1, item2) =>
                {
                    if (item1.id < item2.id)
                    {
                        return -1;
                    }
                    else if ( item1.id > item2.id )
                    {
                        return 1;
                    }
                    return 0;
                });
                ServerStateForClient serverState = null;
                for (int i = 0; i < msgRes.server.Count; ++i)
                {
                    serverState = msgRes.server[i];
                    if( serverState.level < 5 )
                    {
                        break;
                    }
                    // Reset so that, if no line qualifies, serverState ends as null and the
                    // area-full dialog is shown.
                    serverState = null;
                }
               

                if (serverState!=null)
                {
                    request.serverid = serverState.id;
                    OzTcpClient.instance.SendMsg(request);
                } 
                else 
                {
                    Dialog.ShowMessage(StringUtil.AREA_FULL_TIP,
                                        StringUtil.TITLE,
                                        delegate(DialogState state)
                                        {
                                            LoadingScene.Instance.LoadLevel(GameUtil.SCENE_LOGIN);
                                        },
                                        StringUtil.OK,
                                        string.Empty);
                }
            }
            
        }
        else
        {
            GameUtil.Log(string.Format("Select line failed, no Game Server. "));
            RemoveMessageListener();
            OnNetError();
        }
    }

    /// <summary>
    /// A non-zero playerid means the character was created; the id is stored and the chain moves on
    /// to the server check, just as for an existing character.
    /// </summary>
    public void OnResponseCreatePlayer(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        OzTcpClient.instance.RemoveMessageListener<MsgResponseCreatePlayer>(OnResponseCreatePlayer);
        MsgResponseCreatePlayer msgRes = (MsgResponseCreatePlayer)msg;
        if (msgRes.playerid != 0)
        {
            PlayerData.instance.playerId = msgRes.playerid;

            MsgRequestCheckServer request = new MsgRequestCheckServer();
            OzTcpClient.instance.SendMsg(request);
        }
        else
        {
            GameUtil.Log(string.Format("Create Player Failed. {0}", msgRes.failReson));
            RemoveMessageListener();
            OnNetError();
        }
    }

    /// <summary>
    /// A playerid of 0 in the reply means the account has no character in this area, so one is
    /// created; otherwise the existing id is kept and the servers are checked.
    /// </summary>
    public void OnResponseChooseArea(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        OzTcpClient.instance.RemoveMessageListener<MsgResponseChooseArea>(OnResponseChooseArea);
        MsgResponseChooseArea msgRes = (MsgResponseChooseArea)msg;
        if (msgRes.playerid == 0)
        {
            // 创建角色
            MsgRequestCreatePlayer request = new MsgRequestCreatePlayer();
            request.username = PlayerData.instance.accountName;
            // The account name is used as both the username and the character name, with a fixed
            // gender of 1.
            request.playername = PlayerData.instance.accountName;
            request.gender = 1;
            request.platformname = PlayerData.instance.loginParam.username;
            // Sends the same 1006 that OnGetServerVersion compares against compatible_version, as
            // a string.
            request.game_version = "" + 1006;
            OzTcpClient.instance.SendMsg(request);
        }
        else
        {
            PlayerData.instance.playerId = msgRes.playerid;
            MsgRequestCheckServer request = new MsgRequestCheckServer();
            OzTcpClient.instance.SendMsg(request);
        }
    }

    /// <summary>
    /// Handles the login reply. A failure reason shows a dialog that returns to the login scene; on
    /// success the account name from the server is kept and an area is chosen.
    /// </summary>
    public void OnResponseLogin(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        OzTcpClient.instance.RemoveMessageListener<MsgResponseLogin>(OnResponseLogin);
        MsgResponseLogin msgRes = (MsgResponseLogin)msg;
        GameUtil.Log(string.Format("On Response Login. {0}", msgRes.failReson));
        // 以后有多个大区就要处理，这里现在始终选择第一个大区
        if (!string.IsNullOrEmpty(msgRes.failReson))
        {
            Dialog.ShowMessage(msgRes.failReson,
                                StringUtil.TITLE,
                                delegate(DialogState state)
                                {
                                    LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_LOGIN, false, LoadingScene.LoadType.Common);
                                },
                                StringUtil.OK,
                                null);
            return;
        }
        PlayerData.instance.accountName = msgRes.username;
        // No world info means no area can be chosen, so the chain is torn down and the client
        // returns to the login scene.
        if (msgRes.worldinfo.Count > 0)
        {
            MsgRequestChooseArea request = new MsgRequestChooseArea();
            request.areaid = msgRes.worldinfo[0].mainareaid;
            OzTcpClient.instance.SendMsg(request);
        }
        else
        {
            RemoveMessageListener();
            OnNetError();
        }
    }
    /// <summary>
    /// Connect-result callback for the login server. It removes itself, then either sends the login
    /// request built from the stored login parameters or tears down the chain on failure.
    /// </summary>
    public void OnLoginConnected(bool connected)
    {

        OzTcpClient.instance.connectResultHandler -= OnLoginConnected;
        if (connected)
        {
            MsgRequestLogin request = new MsgRequestLogin();
            // The same suid value is sent as both username and uid.
            request.username = PlayerData.instance.loginParam.suid;
            request.uid = PlayerData.instance.loginParam.suid;
            request.cm = string.Empty;
            request.flag = string.Empty;
            request.time = PlayerData.instance.loginParam.timestamp;
            request.site = PlayerData.instance.loginParam.verifyToken;
            request.platformtype = PlayerData.instance.loginParam.platformtype;
            request.platformname = PlayerData.instance.loginParam.username;

            GameUtil.Log("platformname:" + request.platformname + ",uid:" + request.uid);

            OzTcpClient.instance.SendMsg(request);
        }
        else
        {
            GameUtil.Log(string.Format("Connect Login Server Failed. {0}", PlayerData.instance.accountName));
            Dialog.CloseWaiting();
            RemoveMessageListener();
            OnNetError();
        }
    }
    /// <summary>
    /// Entry point of the login chain: it resets the chain's listeners, shows a 30-second waiting
    /// dialog, and reconnects the shared socket to the login server.
    /// </summary>
    public void OnConnectLoginInScene(string ip, int port)
    {
        RemoveMessageListener();
        AddMessageListener();
        Dialog.ShowWaiting(string.Empty, 30.0f);
        OzTcpClient.instance.Close();
        // Subscribed before Connect, so the connect result is delivered to OnLoginConnected.
        OzTcpClient.instance.connectResultHandler += OnLoginConnected;
        OzTcpClient.instance.Connect(ip, port);
    }
    /// <summary>
    /// Common failure exit of the chain, loading the login scene without a fade.
    /// </summary>
    private void OnNetError()
    {
        // 回登录界面
        LoadingScene.Instance.LoadLevel(GameUtil.SCENE_LOGIN);        
    }

    /// <summary>
    /// Updated by GetVersionInfo and again by every area-info reply, since each reply carries
    /// area_size.
    /// </summary>
    public uint totalAreaCount
    {
        get 
        {
            return mTotalAreaCount;
        }
    }

    /// <summary>
    /// Set only by GetVersionInfo, when the stored last area id matches an entry in its group.
    /// </summary>
    private ClientAreaInfo _lastLoginAreaInfo;
    public ClientAreaInfo lastLoginAreaInfo
    {
        get{ return _lastLoginAreaInfo;}
    }
    public ClientAreaInfo selectedAreaInfo;
    /// <summary>
    /// Selects entry index of a cached group. It returns false when the group has not been fetched,
    /// when index is past the end of the group, or when the area is in MAINTAIN, and
    /// selectedAreaInfo then stays unchanged.
    /// </summary>
    public bool SetSelectedArea(uint groupIndex, int index)
    {
        if (!mMapArea.ContainsKey(groupIndex))
        {
            return false;
        }
        MsgResponseAreaInfo info = mMapArea[groupIndex];
        if (index >= info.info.Count)
        {
            return false;
        }
        ClientAreaInfo areaInfo = info.info[index];
        if (areaInfo.state == (uint)ServerState.MAINTAIN)
        {
            return false;
        }
        selectedAreaInfo = info.info[index];
        return true;
    }
    /// <summary>
    /// 从服务器获取分组信息，每个分组包含id->areaState的对应关系
    /// </summary>
    /// <param name="index">分组id</param>
    /// <param name="callback">回调</param>
    public void GetAreaInfo(uint index, AreaInfoDelegate callback)
    {
        // A cached group calls back at once, synchronously, with the current total.
        if (mMapArea.ContainsKey(index))
        {
            callback(index, mMapArea[index], totalAreaCount);
            return;
        }
        // While another request is pending, an uncached request is dropped and its callback is
        // never called.
        if (mIsGetAreaInfo)
        {
            return;
        }
        mIsGetAreaInfo = true;
        mAreaInfoCallback = callback;
        mCurrentIndex = index;
        MsgRequestAreaInfo request = new MsgRequestAreaInfo();
        // Asks for the group's id range, 1-based: index 0 requests ids 1 to 10, and index 2
        // requests ids 21 to 30.
        request.start_id = index * AreaShowNum + 1;
        request.end_id = (index + 1) * AreaShowNum;
        OzTcpClient.instance.SendMsg(request);
    }

    /// <summary>
    /// Starts the area-server flow: the callback is stored, then the socket is reconnected and the
    /// chain continues in OnAreaServerConnected and OnGetServerVersion.
    /// </summary>
    public void ConnectAreaServer(string ip, int port, VersionInfoDelegate callback)
    {
        RemoveMessageListener();
        AddMessageListener();
        mVersionCallback = callback;
        // Cleared because the socket is about to close; a flag left from an earlier connection
        // would make GetAreaInfo ignore every new request.
        mIsGetAreaInfo = false;
        
        OzTcpClient.instance.Close();
        OzTcpClient.instance.connectResultHandler += OnAreaServerConnected;
        OzTcpClient.instance.Connect(ip, port);
    }

    /// <summary>
    /// Connect-result callback for the area server. On success it asks for the published version;
    /// on failure it reports false with a zero area count.
    /// </summary>
    private void OnAreaServerConnected(bool result)
    {
        OzTcpClient.instance.connectResultHandler -= OnAreaServerConnected;
        if (result)
        {
            MsgRequestPublishVersion request = new MsgRequestPublishVersion();
            OzTcpClient.instance.SendMsg(request);
        }
        else
        {
            mTotalAreaCount = 0;
            if (mVersionCallback != null)
            {
                mVersionCallback(false, mTotalAreaCount);
				mVersionCallback = null;
            }
        }
    }

    /// <summary>
    /// Compares the server's compatible_version with the built-in 1006. A higher value shows a
    /// dialog that quits the application; otherwise the notice is handled and the area groups are
    /// loaded.
    /// </summary>
    private void OnGetServerVersion(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        MsgResponsePublishVersion msgRes = msg as MsgResponsePublishVersion;
        if (msgRes.compatible_version > 1006u)
        {
            Dialog.ShowMessage(StringUtil.GAME_VERSION_LOW,
                               StringUtil.TITLE,
                               delegate(DialogState state)
                               {
                                   UnityEngine.Application.Quit();  
                               },
                               StringUtil.OK,
                               string.Empty);
        }
        else
        {
            if (!string.IsNullOrEmpty(msgRes.note))
            {
                //确保服务器的公告不再本地已经存储的ID里面
                string noticeIdList = LocalData.instance.GetStringValue("Login_Notice_Tip");
				bool shouldShow = false;
                if (!string.IsNullOrEmpty(noticeIdList)) 
                {
                    string[] ids = noticeIdList.Split(',');
                    for (int i = 0; i < ids.Length; ++i)
                    {
                        // Empty entries, such as those from a trailing comma, are skipped before
                        // parsing.
                        if (!String.IsNullOrEmpty(ids[i]) && (int.Parse(ids[i]) == msgRes.note_id))
                        {
                            shouldShow = true;
                            break;
                        }
                    }
                }
                if (!shouldShow)
                {
                    LoginNoticeControler.instance.Show(msgRes.note, msgRes.note_id);
                }
            }
            GetVersionInfo(msgRes.area_size);
        }
    }

    /// <summary>
    /// Loads the group that holds the last used area. With no saved id (0), it falls back to the
    /// highest area id and picks automatically.
    /// </summary>
    private void GetVersionInfo(uint num)
    {
        mTotalAreaCount = num;
        int lastAreaID = UnityEngine.PlayerPrefs.GetInt(LocalData.LAST_AREA_ID);
        bool autoChooseArea = false;
        if (lastAreaID == 0)
        {
            lastAreaID = (int)mTotalAreaCount;
            autoChooseArea = true;
        }
        // Maps an area id to its group: with 23 areas and no saved id, (23-1)/10 gives group 2.
        uint groupIndex = (uint)UnityEngine.Mathf.FloorToInt((lastAreaID - 1) / (int)AreaShowNum);
        GetAreaInfo(groupIndex, delegate(uint index, MsgResponseAreaInfo info, uint totalCount)
        {
            // In auto mode the first area in the group that is RECOMMEND or FREE is chosen;
            // otherwise the area whose id equals the saved id becomes both selected and
            // last-login.
            foreach (ClientAreaInfo areaInfo in info.info)
            {
                if (autoChooseArea)
                {
                    if ((ServerState)areaInfo.state == ServerState.RECOMMEND
                        || (ServerState)areaInfo.state == ServerState.FREE)
                    {
                        selectedAreaInfo = areaInfo;
                        break;
                    }
                }
                else
                {
                    if (areaInfo.areaid == lastAreaID)
                    {
                        selectedAreaInfo = areaInfo;
                        _lastLoginAreaInfo = areaInfo;
                    }
                }
            }
            // The version callback reports true once the group has loaded, even when no area was
            // matched.
            if (mVersionCallback != null)
            {
                mVersionCallback(true, mTotalAreaCount);
                mVersionCallback = null;
            }
        });
    }

    /// <summary>
    /// Handles an area-info reply: it clears the in-flight flag, updates the total, files the reply
    /// under mCurrentIndex, and calls the waiting callback once.
    /// </summary>
    private void OnGetAreaInfo(ProtoBuf.Net.Msg msg, MsgRouter target)
    {
        MsgResponseAreaInfo areaInfo = msg as MsgResponseAreaInfo;
        if (areaInfo == null)
        {
            return;
        }
        mIsGetAreaInfo = false;
        mTotalAreaCount = areaInfo.area_size;
        // The key is the index recorded when the request was sent, so the reply is cached under
        // that group.
        mMapArea[mCurrentIndex] = areaInfo;
        if (mAreaInfoCallback != null)
        {
            mAreaInfoCallback(mCurrentIndex, areaInfo, totalAreaCount);
            mAreaInfoCallback = null;
        }
    }
}
