using System;
using System.Collections.Generic;
using System.IO;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;
using UnityEngine;

namespace Game.Tests
{
    // The GameUI scene as the host builds it, the player signed in and the client connected to a server stand-in;
    // what the client sends is kept in sent. The base of the test classes that drive the hub.
    public abstract class HubScene : IDisposable
    {
        protected const string Hub = "UI Root/UIManager/MainUI/";
        protected readonly List<Msg> sent = new List<Msg>();
        protected readonly GameServer.Server server;
        readonly string prefs;
        readonly float pause;

        // prefs: the start of the name of a PlayerPrefs file of its own in the temp folder, or null to keep the default file;
        // player: the signed-in player; pause: the seconds run after each click and reply.
        protected HubScene(string prefs, PlayerInfo player, float pause = 0.6f)
        {
            if (prefs != null)
            {
                // A Guid in the name gives each instance its own file, so no two instances share
                // saved prefs.
                this.prefs = Path.Combine(Path.GetTempPath(), prefs + "-" + Guid.NewGuid() + ".json");
                Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", this.prefs);
            }
            this.pause = pause;
            Engine.Reset();
            Dialog.ClearAllWindow();
            server = TestServer.Connect();
            PlayerData.instance.playerId = player.playerid;
            PlayerData.instance.playerInfo = player;
            Prepare();
            // Hooked before the scene loads, so the messages the scene sends while loading are
            // kept in sent.
            Connector.OnDebugMsg = (msg, send) => { if (send) sent.Add(msg); };
            Host.Scenes.Register();
            Engine.LoadScene(GameUtil.SCENE_MAIN);
            // The load always runs 0.6 seconds, whatever pause is.
            Run(0.6f);
        }

        // The class's own state, set after the player signs in and before the scene loads.
        protected virtual void Prepare()
        {
        }

        // The class's own state, cleared after the player signs out and before the PlayerPrefs file goes.
        protected virtual void CleanUp()
        {
        }

        public void Dispose()
        {
            Connector.OnDebugMsg = null;
            OzTcpClient.instance.Close();
            server.Stop();
            Engine.Reset();
            PlayerData.instance.playerInfo = null;
            CleanUp();
            if (prefs != null)
            {
                Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", null);
                // File.Delete throws nothing when the file is already gone.
                File.Delete(prefs);
            }
        }

        protected static void Run(float seconds)
        {
            // Fixed 0.05-second steps: seconds of zero or less runs none, and 0.6 runs about 12.
            for (float t = 0; t < seconds; t += 0.05f)
            {
                Engine.Step(0.05f);
            }
        }

        protected static GameObject Find(string path)
        {
            return GameObject.Find(path);
        }

        protected static string Text(string path)
        {
            // Throws when no active object lies at path.
            return Find(path).GetComponent<UILabel>().text;
        }

        protected void Click(GameObject go)
        {
            UICamera.Click(go);
            Run(pause);
        }

        protected void Click(string path)
        {
            Click(Find(path));
        }

        // A message as the server would push it.
        protected void Reply(Msg msg)
        {
            OzTcpClient.instance.FireMsg(msg);
            Run(pause);
        }

        // The last message of type T the client sent, or null.
        protected T Last<T>() where T : Msg
        {
            // FindLast gives null when nothing matches, and the cast lets null through.
            return (T)sent.FindLast(m => m is T);
        }
    }
}
