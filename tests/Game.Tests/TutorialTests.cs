/*
 * Plays the tutorial against a real GameServer on loopback, started through TestServer.Connect.
 * Each test uses its own PlayerPrefs file and records outgoing messages from the
 * Connector.OnDebugMsg hook into `sent`. The constructor resets the engine, sets up player 10001
 * and the managers, starts the tutorial with MsgNewbieGuild action 1, and shows the begin dialog.
 * Dispose undoes this in the reverse order and deletes the prefs file. Helpers step time in 0.05 s
 * ticks, press window buttons, and drive, turn and shoot the tank with keys and the Fire button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The tutorial as the hub starts it (the server asked for it): the begin dialog under a UI root, then the offline
    // tutorial map the host builds, played with keys and the fire button. Its dialogs close themselves after 5 s.
    public class TutorialTests : IDisposable
    {
        readonly GameServer.Server server;
        /// <summary>
        /// xUnit makes a new instance for each test, so the GUID gives every test a fresh prefs
        /// file; the NewGuild flag written at the end of one run can't leak into another.
        /// </summary>
        readonly string prefs = Path.Combine(Path.GetTempPath(), "tutorial-tests-" + Guid.NewGuid() + ".json");
        readonly List<Msg> sent = new List<Msg>();

        public TutorialTests()
        {
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
            Engine.Reset();
            Dialog.ClearAllWindow();
            server = TestServer.Connect();
            PlayerData.instance.playerId = 10001;
            PlayerData.instance.accountName = "me";
            PlayerData.instance.playerInfo = new PlayerInfo { playerid = 10001, name = "me", level = 1, coinnum = 500, curtanktype = 1, tankdata = new TankData { type = 1, maxhp = 1000 } };
            // Only calls with `send` true are recorded, so `sent` holds outgoing messages only.
            Connector.OnDebugMsg = (msg, send) => { if (send) sent.Add(msg); };
            Host.Scenes.Register();
            BattleTests.DropStaleListeners();
            ConfigManager.instance.OnInit();
            CoatManager.instance.Initialize();
            DungeonManager.instance.Init();
            TutorialManager.Instance.InitTutorial(new MsgNewbieGuild { action = 1 });
            Host.Scenes.UIRoot();
            TutorialManager.Instance.ShowTutorialBegin();
            Run(0.5f);
        }

        public void Dispose()
        {
            Connector.OnDebugMsg = null;
            OzTcpClient.instance.Close();
            server.Stop();
            Engine.Reset();
            PlayerData.instance.playerInfo = null;
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", null);
            File.Delete(prefs);
        }

        /// <summary>
        /// Steps in whole 0.05 s ticks until the total reaches `seconds`. A value of 0 runs no
        /// step, which Shoot uses for its first shot.
        /// </summary>
        static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += 0.05f)
            {
                Engine.Step(0.05f);
            }
        }

        static void Click(string window, string button)
        {
            // Single throws when no window, or more than one, has that name plus "(Clone)".
            UICamera.Click(UnityEngine.Object.FindObjectsOfType<CustomWindow>().Single(w => w.name == window + "(Clone)").transform.Find(button).gameObject);
        }

        static void Drive(float seconds)
        {
            // W is pressed, and after the given time Space is pressed; TurnTo ends its turn with
            // Space the same way.
            Engine.PressKey(KeyCode.W);
            Run(seconds);
            Engine.PressKey(KeyCode.Space);
            Run(0.5f);
        }

        static void Shoot(int shots)
        {
            for (int i = 0; i < shots; i++)
            {
                // The first shot fires at once, and each later shot waits 2.8 s before firing;
                // every shot is followed by 0.3 s.
                Run(i > 0 ? 2.8f : 0f);
                UICamera.Click(GameObject.Find("GameUI/Fire"));
                Run(0.3f);
            }
        }

        // Turns the tank in place (A or D) until the tank of that id lies straight ahead.
        static void TurnTo(uint id)
        {
            Transform me = GameController.instance.FindMainRole().transform, target = GameController.instance.FindTankObject(id).transform;
            // Seen from above, a positive y in the cross product puts the target to the right of
            // forward, which selects D. The loop stops once the dot product reaches 0.99 (within
            // about 8 degrees) or after 200 steps (10 s).
            Engine.PressKey(Vector3.Cross(me.forward, target.position - me.position).y > 0 ? KeyCode.D : KeyCode.A);
            for (int i = 0; i < 200 && Vector3.Dot(me.forward, (target.position - me.position).normalized) < 0.99f; i++)
            {
                Engine.Step(0.05f);
            }
            Engine.PressKey(KeyCode.Space);
            Run(0.3f);
        }

        // Begin, the two move dialogs, the first target, the fire dialog, the second target, the start-fire dialog.
        void PlayToTheFixedTank()
        {
            Click("BeginDialog", "mButtonOk");
            Run(11f);
            Assert.Equal(GameUtil.SCENE_TUTORIAL, Application.loadedLevelName);
            Assert.Equal(TutorialManager.TutorialState.Move, TutorialManager.Instance.tutorialState);
            Drive(3f);
            Run(8.5f);
            Drive(3f);
            Run(6f);
            Assert.Equal(TutorialManager.TutorialState.Fire, TutorialManager.Instance.tutorialState);
        }

        [Fact]
        public void TheTutorialPlaysFromTheBeginDialogToItsEndAndGoesToABattle()
        {
            PlayToTheFixedTank();
            // Three shots destroy the fixed tank (id 100), as the next test shows in detail.
            // Driving afterwards picks up its drop, and the frame sync request carries pick_id 1.
            Shoot(3);
            Run(10.7f);
            Drive(5f);
            Assert.Contains(sent.OfType<MsgRequestFrameSync>(), m => m.data[0].pick_id == 1);
            Run(13f);
            // Tank 200 is driven by an AI controller and must be aimed at before the last three
            // shots.
            Assert.NotNull(GameController.instance.FindTankObject(200).GetComponent<AiTankController>());
            TurnTo(200);
            Shoot(3);
            Run(9.7f);

            // Finishing sends action 2 and stores the NewGuild flag. The finish dialog's OK then
            // requests a dungeon of battle type 1, exactly once.
            Assert.Contains(sent.OfType<MsgNewbieGuild>(), m => m.action == 2);
            Assert.True(LocalData.instance.GetBoolValue(LocalData.DataType.NewGuild));
            Click("FinishDialog", "mButtonOk");
            Run(1f);
            Assert.Equal(1u, sent.OfType<MsgRequestEnterDungeon>().Single().battletype);
        }

        [Fact]
        public void SkippingAtTheStartGoesToABattle()
        {
            // Cancel on the begin dialog skips the tutorial: action 3 is sent, the state ends at
            // Finish and the tutorial scene is never loaded.
            Click("BeginDialog", "mButtonCancel");
            Run(1f);
            Assert.Contains(sent.OfType<MsgNewbieGuild>(), m => m.action == 3);
            Assert.False(TutorialManager.Instance.IsPlayTutorial);

            Click("FinishDialog", "mButtonOk");
            Run(1f);
            Assert.Equal(1u, sent.OfType<MsgRequestEnterDungeon>().Single().battletype);
            Assert.Equal(TutorialManager.TutorialState.Finish, TutorialManager.Instance.tutorialState);
            Assert.NotEqual(GameUtil.SCENE_TUTORIAL, Application.loadedLevelName);
        }

        [Fact]
        public void TheFixedTanksDeathAdvancesTheScript()
        {
            PlayToTheFixedTank();
            GameObject fixedTank = GameController.instance.FindTankObject(100);
            Assert.NotNull(fixedTank.GetComponent<FixedTankController>());
            Shoot(2);
            Run(2.8f);
            // After two shots the fixed tank has 100 hp and the state is still Fire. The third
            // shot kills it, moves the state to DropItem and drops an item of type 8, and 2 s
            // later the tank object is gone.
            Assert.Equal(100, DungeonManager.instance.GetPlayer(100).hp);
            Assert.Equal(TutorialManager.TutorialState.Fire, TutorialManager.Instance.tutorialState);

            Shoot(1);
            Assert.True(fixedTank.GetComponent<TankController>().isDead);
            Assert.Equal(TutorialManager.TutorialState.DropItem, TutorialManager.Instance.tutorialState);
            Assert.Contains(GameController.instance.DropItems, d => d.data.type == 8);
            Run(2f);
            Assert.Null(GameController.instance.FindTankObject(100));
        }
    }
}
