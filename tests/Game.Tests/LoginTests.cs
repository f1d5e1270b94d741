/*
 * Runs the login scene for real. Each test gets its own PlayerPrefs file and a fresh
 * GameServer.Server on port 10000, and a debug hook on Connector records every message the client
 * sends into sent. xUnit makes a new instance per test, so the constructor and Dispose bracket
 * each test, setting up and then undoing process-wide state: environment variables, the engine,
 * the client singleton's listeners and the server. RunUntil waits for network replies with real
 * sleeps, while Run only advances game time. Server replies are injected with HandleLine or,
 * bypassing the socket, with FireMsg.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The login scene as the host builds it, against the server stand-in on port 10000 (the area server's port).
    public class LoginTests : IDisposable
    {
        /// <summary>
        /// Log discards the server's lines; the server is started per test in the constructor and
        /// stopped in Dispose.
        /// </summary>
        readonly GameServer.Server server = new GameServer.Server { Log = line => { } };
        /// <summary>
        /// A unique file per instance, handed to PlayerPrefs through UNITY_PLAYERPREFS, so saved
        /// areas and accounts do not carry over between tests; Dispose deletes it.
        /// </summary>
        readonly string prefs = Path.Combine(Path.GetTempPath(), "login-tests-" + Guid.NewGuid() + ".json");
        readonly List<Msg> sent = new List<Msg>();

        public LoginTests()
        {
            // The variables are set before Engine.Reset and the scene load, so the fresh engine
            // sees this test's prefs file and the sdk account sdkuser. The server is started and
            // the send hook installed before the scene loads, so the first requests are captured.
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
            Environment.SetEnvironmentVariable("GAME_ACCOUNT", "sdkuser");
            Engine.Reset();
            Dialog.ClearAllWindow();
            PlayerData.instance.playerInfo = null;
            server.Start(10000);
            Connector.OnDebugMsg = (msg, send) => { if (send) sent.Add(msg); };
            Host.Scenes.Register();
            Engine.LoadScene(GameUtil.SCENE_LOGIN);
        }

        public void Dispose()
        {
            Connector.OnDebugMsg = null;
            // the client outlives the test: drop this test's login listeners and connect callbacks
            typeof(GameSceneManager).GetMethod("RemoveMessageListener", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(GameSceneManager.instance, null);
            OzTcpClient.instance.connectResultHandler = null;
            OzTcpClient.instance.Close();
            server.Stop();
            Engine.Reset();
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", null);
            Environment.SetEnvironmentVariable("GAME_ACCOUNT", null);
            File.Delete(prefs);
        }

        // Runs frames (with short real sleeps for the network) until done holds, for at most 10 s.
        static bool RunUntil(Func<bool> done)
        {
            // The 10 s deadline is real time, while each loop advances the game by 0.05 s and
            // sleeps 5 ms so network replies can arrive.
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (!done() && DateTime.UtcNow < end)
            {
                Engine.Step(0.05f);
                Thread.Sleep(5);
            }
            // done is checked once more so that a condition reached on the last frame still
            // counts; a false result lets the caller's Assert.True fail instead of hanging.
            return done();
        }

        static void Run(float seconds)
        {
            // About seconds / 0.05 frames with no sleeping: this moves game time for fades and
            // animations, but gives network replies no real time to arrive.
            for (float t = 0; t < seconds; t += 0.05f)
            {
                Engine.Step(0.05f);
            }
        }

        static GameObject Find(string path)
        {
            return GameObject.Find(path);
        }

        static string Text(string path)
        {
            GameObject go = Find(path);
            // Returning null for a missing object lets RunUntil poll a path before it exists;
            // Text(window, child) throws on a missing child instead.
            return go == null ? null : go.GetComponent<UILabel>().text;
        }

        static string Text(Component window, string child)
        {
            return window.transform.Find(child).GetComponent<UILabel>().text;
        }

        static bool AlertShows(string text)
        {
            foreach (ShowedDialog d in UnityEngine.Object.FindObjectsOfType<ShowedDialog>())
            {
                // Only the first label under each dialog is compared, and its text must match
                // exactly.
                UILabel label = d.GetComponentInChildren<UILabel>();
                if (label != null && label.text == text)
                {
                    return true;
                }
            }
            return false;
        }

        static MessageWindow Message()
        {
            return UnityEngine.Object.FindObjectOfType<MessageWindow>();
        }

        bool EnterPanelShowsArea()
        {
            // The area label is the area id, StringUtil.AREA, a space and the area name the server
            // reports, here 1 and Area 1.
            return Text("LoginController/mEnter/areaText") == "1" + StringUtil.AREA + " Area 1";
        }

        [Fact]
        public void StartShowsVersionAndWaitsForTheSdkSignIn()
        {
            Run(0.6f);
            Assert.Equal(StringUtil.VERSION + "1.0.0.6", Text("LoginController/mVersionText"));
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<Waiting>());

            // Sign-in finishes over several frames, and its account id is the GAME_ACCOUNT value
            // set in the constructor.
            Assert.True(RunUntil(() => PlayerData.instance.loginParam != null && PlayerData.instance.loginParam.suid == "sdkuser"));
            Assert.Equal(1, PlayerData.instance.loginParam.platformtype);
        }

        [Fact]
        public void AreaServerAnswerShowsTheChosenAreaAndTheNotice()
        {
            Assert.True(RunUntil(EnterPanelShowsArea));
            Assert.Contains(sent, m => m is MsgRequestPublishVersion);
            // The first area request covers ids 1 to 10.
            Assert.Contains(sent, m => m is MsgRequestAreaInfo && ((MsgRequestAreaInfo)m).start_id == 1 && ((MsgRequestAreaInfo)m).end_id == 10);

            // The notice in the version reply is shown in a UITextList once the reply arrives.
            server.HandleLine("send MsgResponsePublishVersion {\"cur_version\":1006,\"compatible_version\":1006,\"area_size\":1,\"note\":\"今晚维护\",\"note_id\":7}");
            Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<UITextList>() != null));
            Assert.Equal("今晚维护", UnityEngine.Object.FindObjectOfType<UITextList>().GetComponent<UILabel>().text);
        }

        [Fact]
        public void TooNewCompatibleVersionShowsTheQuitDialog()
        {
            Assert.True(RunUntil(EnterPanelShowsArea));
            // 1007 is above the 1006 the other tests accept, so the StringUtil.GAME_VERSION_LOW
            // message appears, and its OK asks the engine to quit.
            server.HandleLine("send MsgResponsePublishVersion {\"cur_version\":1007,\"compatible_version\":1007,\"area_size\":1}");
            Assert.True(RunUntil(() => Message() != null));
            Assert.Equal(StringUtil.GAME_VERSION_LOW, Text(Message(), "mContent"));
            Run(0.3f);

            UICamera.Click(Message().transform.Find("mButtonOk").gameObject);
            Run(0.3f);
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void AreaListRowChoosesTheArea()
        {
            Assert.True(RunUntil(EnterPanelShowsArea));
            UICamera.Click(Find("LoginController/mEnter/areaText"));
            Run(0.4f);
            // Opening the list hides the enter panel. The group label is 1 plus AREA, and the row
            // label has two spaces before the name where the enter panel has one.
            Assert.False(Find("LoginController/mEnter") != null);
            Assert.Equal("1" + StringUtil.AREA, Find("LoginController/mAreaList/groupItemContainer").GetComponentInChildren<UILabel>().text);
            AreaItemController row = Find("LoginController/mAreaList/areaItemContainer").GetComponentInChildren<AreaItemController>();
            Assert.Equal("1" + StringUtil.AREA + "  Area 1", row.transform.Find("itemText").GetComponent<UILabel>().text);

            UICamera.Click(row.gameObject);
            Run(0.4f);
            Assert.True(EnterPanelShowsArea());
            Assert.Null(Find("LoginController/mAreaList"));

            // asked for again while the list still fades out, the list stays
            UICamera.Click(Find("LoginController/mEnter/areaText"));
            Run(0.4f);
            UICamera.Click(row.gameObject);
            // Only 0.1 s passes between choosing the row and asking again, less than the 0.4 s the
            // list needed to go away above.
            Run(0.1f);
            UICamera.Click(Find("LoginController/mEnter/areaText"));
            Run(0.4f);
            Assert.NotNull(Find("LoginController/mAreaList"));
        }

        [Fact]
        public void TenAreasMakeOneGroupThatTheListOpensOn()
        {
            Assert.True(RunUntil(EnterPanelShowsArea));
            server.HandleLine("send MsgResponsePublishVersion {\"cur_version\":1006,\"compatible_version\":1006,\"area_size\":10}");
            Assert.True(RunUntil(() => GameSceneManager.instance.totalAreaCount == 10));
            // With area_size 10, the first request for ids 1 to 10 already covers every area, so
            // no request starting elsewhere is sent, and one group labelled 1 to 10 is built.
            Assert.DoesNotContain(sent, m => m is MsgRequestAreaInfo && ((MsgRequestAreaInfo)m).start_id != 1);

            UICamera.Click(Find("LoginController/mEnter/areaText"));
            Run(0.4f);
            UILabel[] groups = Find("LoginController/mAreaList/groupItemContainer").GetComponentsInChildren<UILabel>();
            Assert.Equal(new[] { "1" + StringUtil.AREA + " - 10" + StringUtil.AREA }, System.Array.ConvertAll(groups, g => g.text));
            Assert.NotNull(Find("LoginController/mAreaList/areaItemContainer").GetComponentInChildren<AreaItemController>());
        }

        [Fact]
        public void ClosedAreaShowsTheAlert()
        {
            Assert.True(RunUntil(EnterPanelShowsArea));
            server.HandleLine("send MsgResponseAreaInfo {\"area_size\":1,\"info\":[{\"areaid\":1,\"state\":3,\"name\":\"Area 1\",\"ip\":\"127.0.0.1\",\"port\":10000}]}");
            // State 3 marks area 1 closed; polling SetSelectedArea(0, 0) until it returns false
            // shows the reply has been applied.
            Assert.True(RunUntil(() => GameSceneManager.instance.SetSelectedArea(0, 0) == false));
            UICamera.Click(Find("LoginController/mEnter/areaText"));
            Run(0.4f);
            AreaItemController row = Find("LoginController/mAreaList/areaItemContainer").GetComponentInChildren<AreaItemController>();
            Assert.EndsWith(StringUtil.AREA_CLOSE, row.transform.Find("itemText").GetComponent<UILabel>().text);

            UICamera.Click(row.gameObject);
            // Choosing the closed row raises the StringUtil.AREA_CLOST_ALERT alert and leaves the
            // list open.
            Assert.True(AlertShows(StringUtil.AREA_CLOST_ALERT));
            Assert.NotNull(Find("LoginController/mAreaList"));
        }

        [Fact]
        public void EnterLoadsTheGameUiWithTheNewPlayer()
        {
            Assert.True(RunUntil(EnterPanelShowsArea));
            UICamera.Click(Find("LoginController/mEnter/btnEnter"));
            Assert.True(RunUntil(() => Application.loadedLevelName == GameUtil.SCENE_MAIN));

            Assert.Equal("sdkuser", PlayerData.instance.playerInfo.name);
            Assert.Contains(sent, m => m is MsgRequestCreatePlayer && ((MsgRequestCreatePlayer)m).playername == "sdkuser");
            // With no saved account, the sdk account becomes the new player's name, and the scene
            // login carries the id now in playerInfo.
            Assert.Contains(sent, m => m is MsgSceneLogin && ((MsgSceneLogin)m).playerid == PlayerData.instance.playerInfo.playerid);
            Assert.True(RunUntil(() => Text("UI Root/UIManager/MainUI/InfoBorder/Offset/InfoDynamic(Clone)/Name") == "sdkuser"));
            // The area entered is saved as the last area.
            Assert.Equal(1, PlayerPrefs.GetInt(LocalData.LAST_AREA_ID));
        }

        [Fact]
        public void LoginFailReasonShowsAndGoesBackToLogin()
        {
            Assert.True(RunUntil(EnterPanelShowsArea));
            LoginController first = UnityEngine.Object.FindObjectOfType<LoginController>();
            UICamera.Click(Find("LoginController/mEnter/btnEnter"));
            // FireMsg hands the login response to the client directly, with no server frame
            // involved.
            OzTcpClient.instance.FireMsg(new MsgResponseLogin { failReson = "账号已封停" });
            Assert.Equal("账号已封停", Text(Message(), "mContent"));
            Run(0.3f);

            UICamera.Click(Message().transform.Find("mButtonOk").gameObject);
            // first turns null once Unity destroys that controller, so this waits until a new
            // login controller has been built.
            Assert.True(RunUntil(() => first == null && UnityEngine.Object.FindObjectOfType<LoginController>() != null));
            Run(1f);
            Assert.Equal(GameUtil.SCENE_LOGIN, Application.loadedLevelName);
            // A failed login sends no choose-area request.
            Assert.DoesNotContain(sent, m => m is MsgRequestChooseArea);
        }

        [Fact]
        public void AccountNameLoginRemembersTheAccountForTheArea()
        {
            // the last area is not in the list: the container comes when an area row is chosen
            PlayerPrefs.SetInt(LocalData.LAST_AREA_ID, 9);
            // Area 9 is saved, but the server lists only area 1. Once the area request has gone
            // out and the Waiting overlay is gone, the container is still absent until a row is
            // chosen.
            Assert.True(RunUntil(() => sent.Exists(m => m is MsgRequestAreaInfo) && UnityEngine.Object.FindObjectOfType<Waiting>() == null));
            Assert.Null(Find("UI Root/LoginContainer(Clone)"));
            UICamera.Click(Find("LoginController/mEnter/areaText"));
            Run(0.4f);
            UICamera.Click(Find("LoginController/mAreaList/areaItemContainer").GetComponentInChildren<AreaItemController>().gameObject);
            Assert.True(RunUntil(() => Find("UI Root/LoginContainer(Clone)") != null));
            UICamera.Type(Find("UI Root/LoginContainer(Clone)/NameInput"), "tanker");
            UICamera.Click(Find("UI Root/LoginContainer(Clone)/ButtonLogin"));
            Assert.True(RunUntil(() => Application.loadedLevelName == GameUtil.SCENE_MAIN));

            Assert.Equal("tanker", PlayerData.instance.playerInfo.name);
            // The account is saved under keys built from the area name Area 1: the default name,
            // the account option at index 0, and a count of 1.
            Assert.Equal("tanker", PlayerPrefs.GetString("DeafaultName_Area 1"));
            Assert.Equal("tanker", PlayerPrefs.GetString("AccountOptions_Area 1_0"));
            Assert.Equal(1, PlayerPrefs.GetInt("AccountNum_Area 1"));
        }

        [Fact]
        public void EmptyAccountNameShowsTheAlertAndSendsNothing()
        {
            Assert.True(RunUntil(() => Find("UI Root/LoginContainer(Clone)") != null));
            UICamera.Type(Find("UI Root/LoginContainer(Clone)/NameInput"), "x");
            UICamera.Type(Find("UI Root/LoginContainer(Clone)/NameInput"), "");
            UICamera.Click(Find("UI Root/LoginContainer(Clone)/ButtonLogin"));

            Assert.True(AlertShows("不要懒,输入账号会好点"));
            Run(1f);
            // Even after a second of frames, no login request has gone out.
            Assert.DoesNotContain(sent, m => m is MsgRequestLogin);
        }
    }
}
