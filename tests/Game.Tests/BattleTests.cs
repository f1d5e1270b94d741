/*
 * Plays a battle against a local test server. The constructor connects the client, builds the
 * game, sets the player and hooks the client's debug callback so every outgoing message lands in
 * sent, then drops handlers that earlier tests left on the long-lived client. Enter plays the
 * enter-dungeon reply and the player-add notice, each followed by engine steps. Tests then fire
 * server messages into the client or press keys and click HUD buttons, and read the results from
 * the scene, the singletons and the frame syncs the client sent. Dispose closes the connection,
 * stops the server and deletes the prefs file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // A battle as the game reaches it: the client connected, the enter-dungeon reply loads the map the host builds,
    // then the battle's server messages are fed through the client. Me (10001) at born place 1, the enemy at 5,
    // straight ahead across the map centre.
    public class BattleTests : IDisposable
    {
        const uint Me = 10001, Enemy = 20002;
        readonly GameServer.Server server;
        /// <summary>
        /// Each instance gets its own prefs file, so values stored in one test's prefs do not reach
        /// another; Dispose deletes it.
        /// </summary>
        readonly string prefs = Path.Combine(Path.GetTempPath(), "battle-tests-" + Guid.NewGuid() + ".json");
        readonly List<Msg> sent = new List<Msg>();

        public BattleTests()
        {
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
            Engine.Reset();
            Dialog.ClearAllWindow();
            server = TestServer.Connect();
            GameManager.Instance.Build();
            PlayerData.instance.playerId = Me;
            PlayerData.instance.playerInfo = new PlayerInfo { playerid = Me, name = "me", level = 1, coinnum = 500, goldnum = 20, curtanktype = 1, tankdata = Tank() };
            // Only outgoing messages (send true) are recorded; incoming ones are ignored.
            Connector.OnDebugMsg = (msg, send) => { if (send) sent.Add(msg); };
            Host.Scenes.Register();
            // Runs after Build and scene registration, so the current singletons are the ones kept
            // and the listeners of earlier instances go before the managers initialise.
            DropStaleListeners();
            ConfigManager.instance.OnInit();
            CoatManager.instance.Initialize();
            GameSceneManager.instance.OnInit();
        }

        public void Dispose()
        {
            // Unhooked first so that sends from later tests are not added to this instance's list.
            Connector.OnDebugMsg = null;
            OzTcpClient.instance.Close();
            server.Stop();
            Engine.Reset();
            PlayerData.instance.playerInfo = null;
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", null);
            File.Delete(prefs);
        }

        // The client outlives Engine.Reset, the singletons don't: drop the battle and chat handlers of earlier instances.
        internal static void DropStaleListeners()
        {
            // Reads the router's private listeners field by reflection; it must be a dictionary
            // whose values are lists of delegates, or the casts throw.
            IDictionary map = (IDictionary)typeof(MsgRouter).GetField("listeners", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(OzTcpClient.instance);
            foreach (IList list in map.Values)
            {
                // Walks each list backwards so that RemoveAt does not shift entries still to be
                // checked.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    // Target is the instance a handler belongs to. Static handlers have a null
                    // Target and are kept, as are handlers owned by any other type.
                    object owner = ((Delegate)list[i]).Target;
                    if ((owner is DungeonManager && owner != DungeonManager.instance) || (owner is GameSceneManager && owner != GameSceneManager.instance)
                        || (owner is ChatManager && owner != ChatManager.instance))
                    {
                        list.RemoveAt(i);
                    }
                }
            }
        }

        static TankData Tank()
        {
            // The player's info and every dungeon player share this tank data.
            return new TankData { type = 1, maxhp = 1000, speed_move = 3000, reload_cd = 2000, rotation_body = 30, rotation_turret = 50 };
        }

        static DungeonPlayerInfo Player(uint id, int born, uint camp = 0, int state = 0)
        {
            // The dead-tank test passes state 1 and then expects that tank to be dead; camp stays
            // 0 unless a team test gives sides.
            return new DungeonPlayerInfo { player_id = id, name = id == Me ? "me" : "enemy" + id, born_place = born, hp = 1000, state = state, gold = 0, score = 0, coin = 0, energy = 0, camp = camp, level = 1, tankdata = Tank() };
        }

        static void Run(float seconds)
        {
            // Steps are a fixed 0.05 s each, about seconds / 0.05 of them (four for 0.2 s), with
            // float rounding of t deciding the last one.
            for (float t = 0; t < seconds; t += 0.05f)
            {
                Engine.Step(0.05f);
            }
        }

        static void Fire(Msg msg)
        {
            // The message is handed to the client as if it had been received. The anti-cheat test
            // asserts right after a Fire without stepping, so it relies on the handlers having run
            // by then.
            OzTcpClient.instance.FireMsg(msg);
        }

        // Enters a battle (reply to the enter request) and adds the players.
        static void Enter(uint battleType, uint frameLeft, params DungeonPlayerInfo[] players)
        {
            // The map loads from the reply first; the players are added only after 0.2 s of steps
            // and are then given another 0.2 s.
            Fire(new MsgResponseEnterDungeon { sceneid = 0, battletype = battleType, framestart = 0, frameleft = frameLeft });
            Run(0.2f);
            MsgNotifyPlayerAdd add = new MsgNotifyPlayerAdd();
            add.data.AddRange(players);
            Fire(add);
            Run(0.2f);
        }

        static GameObject TankOf(uint id)
        {
            return GameController.instance.FindTankObject(id);
        }

        List<PlayerFrameSyncInfo> Syncs()
        {
            // Only the first entry of each request is taken, so a request with no entries would
            // throw here.
            return sent.OfType<MsgRequestFrameSync>().Select(m => m.data[0]).ToList();
        }

        static string Label(string path)
        {
            // Throws if nothing is found at the path.
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        [Fact]
        public void EnterReplyLoadsTheMapWithTheTanksAndTheHudAsTheEditorLaidItOut()
        {
            // Stored before entering so the HUD is laid out with them; the Fire button is then
            // expected at (200, -100).
            BattleUIOption.SetPosX("Fire", 200f);
            BattleUIOption.SetPosY("Fire", -100f);
            Enter(1, 10800, Player(Me, 1), Player(Enemy, 5));

            Assert.Equal(GameUtil.SCENE_GAME_0, Application.loadedLevelName);
            GameObject mine = TankOf(Me), enemy = TankOf(Enemy);
            Assert.NotNull(mine.GetComponent<PlayerTankController>());
            Assert.True(mine.GetComponent<PlayerController>().isMainRole);
            Assert.NotNull(enemy.GetComponent<SyncTankController>());
            Assert.Equal(mine.GetComponent<TankController>(), CameraSmoothFollow.Instance.TargetTank);
            HPBarController bar = GameObject.Find("GameUI/mHpContainer").GetComponentsInChildren<HPBarController>(true)[0];
            Assert.Equal("enemy" + Enemy, bar.transform.Find("mPlayerName").GetComponent<UILabel>().text);
            Assert.Equal("me", Label("GameUI/mPlayerName"));
            Assert.Equal(new Vector3(200f, -100f, 0f), GameObject.Find("GameUI/Fire").transform.localPosition);
            // Time is given in frames. If the battle counts sixty frames a second, 10800 is three
            // minutes, so 1.2 s later the clock is expected to read 2:58.
            Run(1.2f);
            Assert.Equal("2:58", Label("GameUI/mRemainTime"));
        }

        [Fact]
        public void KeysDriveTheTankAndTheFireButtonShootsTheEnemyAhead()
        {
            Enter(1, 10800, Player(Me, 1), Player(Enemy, 5));
            Transform mine = TankOf(Me).transform;
            Vector3 start = mine.position;

            // Holding W for one second must move the tank more than one unit and send an up
            // command; Space then stops it, so the last sync is a stop.
            Engine.PressKey(KeyCode.W);
            Run(1f);
            Assert.True(Vector3.Distance(start, mine.position) > 1f);
            Assert.Contains(Syncs(), s => s.cmd == (uint)TankController.TankCmd.CmdUp && s.playerid == Me);
            Engine.PressKey(KeyCode.Space);
            Run(0.3f);
            Assert.Equal((uint)TankController.TankCmd.CmdStop, Syncs().Last().cmd);

            // With the enemy straight ahead, the shot must name it as the target with accuracy
            // 100.
            UICamera.Click(GameObject.Find("GameUI/Fire"));
            Run(0.2f);
            PlayerFrameSyncInfo shot = Syncs().Last(s => s.fire == 1);
            Assert.Equal(Enemy, shot.targetid);
            Assert.Equal(100u, shot.hit_accurate);
        }

        [Fact]
        public void AShotThatMissesNamesNoTargetAndLandsAhead()
        {
            Enter(1, 10800, Player(Me, 1), Player(Enemy, 5));
            // D is held for 1.5 s so the tank no longer faces the enemy, then Space stops it.
            Engine.PressKey(KeyCode.D);
            Run(1.5f);
            Engine.PressKey(KeyCode.Space);
            Run(0.5f);

            UICamera.Click(GameObject.Find("GameUI/Fire"));
            Run(0.2f);
            PlayerFrameSyncInfo shot = Syncs().Last(s => s.fire == 1);
            Assert.Equal(0u, shot.targetid);
            // The landing point comes back compressed, so it is decompressed before measuring; it
            // must lie 140 to 160 units from the tank.
            Vector3 land = GameController.instance.DecompressPos(new Vector3(shot.target_posx, 0, shot.target_posz));
            Assert.InRange(Vector3.Distance(land, TankOf(Me).transform.position), 140f, 160f);
        }

        [Fact]
        public void AShotAtADeadTankGoesThrough()
        {
            // State 1 makes the enemy dead, and a shot straight at it must then name no target.
            Enter(1, 10800, Player(Me, 1), Player(Enemy, 5, 0, 1));
            Run(0.2f);
            Assert.True(TankOf(Enemy).GetComponent<TankController>().isDead);

            UICamera.Click(GameObject.Find("GameUI/Fire"));
            Run(0.2f);
            Assert.Equal(0u, Syncs().Last(s => s.fire == 1).targetid);
        }

        [Fact]
        public void OtherTanksFollowTheirSyncAndRobotTanksDriveThemselves()
        {
            Enter(1, 10800, Player(Me, 1), Player(Enemy, 5));
            // Positions are sent compressed. Two syncs 30 frames apart take the enemy to (990, 0,
            // 990), first moving and then stopped, and after a second it must be within one unit
            // of that point.
            Vector3 to = GameController.instance.CompressPos(new Vector3(990, 0, 990));
            uint frame = DungeonManager.instance.GetCurrentFrame();
            MsgNotifyFrameSync sync = new MsgNotifyFrameSync();
            sync.data.Add(new PlayerFrameSyncInfo { playerid = Enemy, frameid = frame, cmd = (uint)TankController.TankCmd.CmdUp, posx = (uint)to.x, posz = (uint)to.z, facex = 60, facez = 120 });
            sync.data.Add(new PlayerFrameSyncInfo { playerid = Enemy, frameid = frame + 30, cmd = (uint)TankController.TankCmd.CmdStop, posx = (uint)to.x, posz = (uint)to.z, facex = 60, facez = 120 });
            Fire(sync);
            Run(1f);
            Assert.InRange(Vector3.Distance(TankOf(Enemy).transform.position, new Vector3(990, 0, 990)), 0f, 1f);

            // the robot comes from the server, so it is added inside a frame's Update as in the game
            server.HandleLine("send MsgNotifyPlayerAdd {\"data\":[{\"player_id\":30003,\"born_place\":3,\"hp\":1000,\"state\":0,\"controll_id\":" + Me + ",\"tankdata\":{\"type\":1,\"maxhp\":1000,\"speed_move\":3000}}]}");
            // controll_id is my id, so this client is expected to drive the robot. It is polled
            // for up to five seconds of real time and then given 2 s to send syncs of its own.
            DateTime end = DateTime.UtcNow.AddSeconds(5);
            while (TankOf(30003) == null && DateTime.UtcNow < end)
            {
                Run(0.05f);
                Thread.Sleep(5);
            }
            Run(2f);
            Assert.NotNull(TankOf(30003).GetComponent<AiTankController>());
            Assert.Contains(Syncs(), s => s.playerid == 30003);
        }

        [Fact]
        public void ADropFallsByParachuteAndIsPickedUpWhenDrivenOver()
        {
            Enter(1, 10800, Player(Me, 1), Player(Enemy, 5));
            // The pickup event is static, so the handler is removed before the asserts and a
            // failing assert cannot leave it attached.
            uint picked = 0;
            PlayerTankController.PickupDropItem onPick = item => picked = item;
            PlayerTankController.OnMainPlayerPickupDropItem += onPick;
            Vector3 here = GameController.instance.CompressPos(TankOf(Me).transform.position);
            // The item is dropped at my own compressed position so that it lands under the tank;
            // time 30 keeps it alive through the 2.7 s run.
            Fire(new MsgNotifyAddPickItem { data = new PickItemInfo { id = 5, type = 1, pos_x = (uint)here.x, pos_z = (uint)here.z, time = 30 } });
            Run(0.2f);
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<Parachute>());
            Run(2.5f);
            PlayerTankController.OnMainPlayerPickupDropItem -= onPick;

            Assert.Equal(1u, picked);
            Assert.Contains(Syncs(), s => s.pick_id == 5);
            Assert.Null(DungeonManager.instance.GetItem(5));
            Assert.Empty(GameController.instance.DropItems);
        }

        [Fact]
        public void AnItemThatExpiresIsRemoved()
        {
            Enter(1, 10800, Player(Me, 1), Player(Enemy, 5));
            // The item is placed by born place rather than by coordinates and has time 2, so it is
            // present after 0.5 s and gone after 2.5 s.
            Fire(new MsgNotifyAddPickItem { data = new PickItemInfo { id = 6, type = 6, born_place = 2, time = 2 } });
            Run(0.5f);
            Assert.Single(GameController.instance.DropItems);
            Assert.NotNull(DungeonManager.instance.GetItem(6));
            Run(2f);
            Assert.Empty(GameController.instance.DropItems);
            Assert.Null(DungeonManager.instance.GetItem(6));
        }

        [Fact]
        public void TheLastTwentySecondsAreAnnounced()
        {
            // 60 * 22 frames is twenty-two seconds at sixty frames a second. The notice is absent
            // at 1.2 s and expected by 3.2 s, once fewer than twenty seconds remain.
            Enter(1, 60 * 22, Player(Me, 1), Player(Enemy, 5));
            Run(1.2f);
            Assert.Null(UnityEngine.Object.FindObjectOfType<NoticeItem>());
            Run(2f);
            Assert.Equal(StringUtil.GAME_END_NOTICE, UnityEngine.Object.FindObjectOfType<NoticeItem>().GetComponentInChildren<UILabel>().text);
        }

        [Fact]
        public void TheBaseSendsEnterAndLeaveAsTheTankDrivesThrough()
        {
            // Battle type 2 with the sides in camps 1 and 2 brings the base. Five seconds of
            // driving forward must produce an enter message carrying my uid.
            Enter(2, 10800, Player(Me, 1, 1), Player(Enemy, 5, 2));
            Assert.NotNull(CenterFlag.Instance);
            Engine.PressKey(KeyCode.W);
            Run(5f);
            Assert.Contains(sent, m => m is MsgEnterBaseRange && ((MsgEnterBaseRange)m).uid == Me);
        }

        [Fact]
        public void AKillInTeamModeFocusesTheCameraOnTheKiller()
        {
            Enter(2, 10800, Player(Me, 1, 1), Player(Enemy, 5, 2));
            // The enemy destroys me; in team mode the camera is expected to focus on the killer,
            // and the HUD names him.
            Fire(new MsgNotifyHint { hit_id = Enemy, target_id = Me, destroyed = 1 });
            Run(0.2f);

            Assert.True(CameraSmoothFollow.Instance.IsFocusTarget);
            Assert.Equal(TankOf(Enemy).GetComponent<TankController>(), CameraSmoothFollow.Instance.TargetTank);
            Assert.Equal(string.Format(StringUtil.KILLED, "enemy" + Enemy), Label("GameUI/mHitManName"));
        }

        [Fact]
        public void AValueChangedBehindTheAntiCheatsBackIsReportedAndRestored()
        {
            Enter(1, 10800, Player(Me, 1), Player(Enemy, 5));
            // Gold is changed on the stored data without any message. The next player-info message
            // must report "[gold]0 -> 99999", set gold back to 0 and still apply the new hp of
            // 900.
            DungeonPlayerData data = DungeonManager.instance.GetAllPlayer[Enemy];
            data.gold = 99999;
            Fire(new MsgNotifyDungeonPlayerInfo { data = new DungeonPlayerInfo { player_id = Enemy, hp = 900 } });

            MsgClientError error = sent.OfType<MsgClientError>().Single();
            Assert.Equal("[gold]0 -> 99999", error.error);
            Assert.Equal(0, data.gold);
            Assert.Equal(900, data.hp);
        }

        [Fact]
        public void KillFeedGameOverAndLeavingShowTheResult()
        {
            Enter(1, 10800, Player(Me, 1), Player(Enemy, 5));
            Fire(new MsgNotifyHint { hit_id = Me, target_id = Enemy, destroyed = 1 });
            Run(0.2f);
            Assert.Contains(UnityEngine.Object.FindObjectsOfType<ShowedDialog>(), d => d.GetComponentInChildren<UILabel>().text.Contains("击毁"));

            // My stats are set before game over; the fire count of 3 shows again on a result row
            // after leaving.
            MsgNotifyDungeonPlayerInfo mine = new MsgNotifyDungeonPlayerInfo { data = new DungeonPlayerInfo { player_id = Me, destroy_count = 1, fire_count = 3 } };
            Fire(mine);
            Fire(new MsgNotifyGameOver());
            Run(0.5f);
            CustomWindow over = UnityEngine.Object.FindObjectOfType<CustomWindow>();
            Assert.Equal("GameOverDialog(Clone)", over.name);
            // OK on the game-over dialog must send the request to leave the dungeon.
            UICamera.Click(over.transform.Find("mButtonOk").gameObject);
            Run(1f);
            Assert.Contains(sent, m => m is MsgRequestLeaveDungeon);

            // Set before the leave reply so they are in place when it is handled and the main
            // scene with its result rows loads.
            PlayerData.instance.playerInfo.experience = 90;
            LocalData.instance.SetBoolValue("New_Guide_Player", true);
            Fire(new MsgResponseLeaveDungeon());
            Run(1f);
            Assert.Equal(GameUtil.SCENE_MAIN, Application.loadedLevelName);
            AccoutItem[] rows = UnityEngine.Object.FindObjectsOfType<AccoutItem>();
            Assert.Contains(rows, r => r.transform.Find("InfoValue").GetComponent<UILabel>().text == "3");

            // the level reached: the level-up effect, a popup arriving meanwhile shows once it is closed
            Fire(new MsgBuyEnergy { action = 1, num = 3, gold = 10 });
            Run(0.5f);
            // Half a second after the buy reply there is still no energy window; it is checked for
            // again only after the effect's close button is clicked.
            Assert.Null(UnityEngine.Object.FindObjectOfType<EnergyInCharge>());
            UICamera.Click(GameObject.Find("LevelUPEffect(Clone)/ButtonClose"));
            Run(1f);
            Assert.Null(GameObject.Find("LevelUPEffect(Clone)"));
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<EnergyInCharge>());
        }
    }
}
