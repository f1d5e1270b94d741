// Plain stand-in for the game's server: answers the client's login chain from accounts and players it keeps in
// memory, prints every message it gets, and pushes messages typed as `send MsgName {json}` to every client.
// Frames are [4-byte body length][4-byte _MsgId][protobuf body], little-endian, as OzNet's client sends them.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using OzNet.Client;
using ProtoBuf.Net;

namespace GameServer
{
    using game_common.net_msg;

    public class Server
    {
        public const string Host = "127.0.0.1";
        public const uint AreaId = 1;
        public const uint LineId = 1;
        public const uint Version = 1006;

        /// <summary>Where every line of the server's output goes.</summary>
        public Action<string> Log = Console.WriteLine;

        public readonly MsgFactory Factory = new MsgFactory();

        private class Connection
        {
            public TcpClient Tcp;
            public NetworkStream Stream;
            public string Account;
            public uint PlayerId;
        }

        private TcpListener listener;
        private readonly List<Connection> connections = new List<Connection>();
        private readonly object stateLock = new object();
        private readonly Dictionary<string, uint> playerOfAccount = new Dictionary<string, uint>();
        private readonly Dictionary<uint, PlayerInfo> players = new Dictionary<uint, PlayerInfo>();
        private readonly Dictionary<uint, uint> verifyCodes = new Dictionary<uint, uint>();
        private readonly Random random = new Random();
        private uint nextPlayerId = 10001;

        /// <summary>The port listened on (the one picked when Start was given 0).</summary>
        public int Port { get; private set; }

        public Server()
        {
            GameManager.Register(Factory);
        }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            TcpListener current = listener;
            new Thread(() => AcceptLoop(current)) { IsBackground = true, Name = "GameServer" }.Start();
            Log("game server listening on " + Host + ":" + Port);
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
            lock (connections)
            {
                foreach (Connection c in connections)
                {
                    c.Tcp.Close();
                }
                connections.Clear();
            }
        }

        /// <summary>A typed command: `send MsgName {json}` pushes that message to every connected client.</summary>
        public void HandleLine(string line)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                return;
            }
            if (!line.StartsWith("send "))
            {
                Log("error: unknown command, use: send MsgName {json}");
                return;
            }
            string rest = line.Substring(5).Trim();
            int space = rest.IndexOf(' ');
            string name = space < 0 ? rest : rest.Substring(0, space);
            Msg msg = Factory.Create(name);
            if (msg == null)
            {
                Log("error: unknown message " + name);
                return;
            }
            try
            {
                MsgJson.Fill(msg, space < 0 ? "{}" : rest.Substring(space + 1));
                msg.ToBytes();
            }
            catch (Exception e)
            {
                Log("error: " + name + ": " + e.Message);
                return;
            }
            lock (stateLock)
            {
                Log("-> " + MsgJson.Describe(msg));
                foreach (Connection c in Clients())
                {
                    Send(c, msg);
                }
            }
        }

        private void AcceptLoop(TcpListener from)
        {
            try
            {
                while (true)
                {
                    TcpClient tcp = from.AcceptTcpClient();
                    Connection c = new Connection { Tcp = tcp, Stream = tcp.GetStream() };
                    lock (connections)
                    {
                        connections.Add(c);
                    }
                    Log("client connected from " + tcp.Client.RemoteEndPoint);
                    new Thread(() => Serve(c)) { IsBackground = true, Name = "GameServer client" }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        private void Serve(Connection c)
        {
            string reason = "";
            try
            {
                byte[] header = new byte[8];
                while (OzTcpClient.ReadFully(c.Stream, header))
                {
                    uint id = BitConverter.ToUInt32(header, 4);
                    byte[] body = new byte[BitConverter.ToInt32(header, 0)];
                    if (!OzTcpClient.ReadFully(c.Stream, body))
                    {
                        break;
                    }
                    lock (stateLock)
                    {
                        Msg msg = Factory.Create(id);
                        if (msg == null)
                        {
                            Log("<- unknown message id " + id + " (" + body.Length + " bytes)");
                            continue;
                        }
                        msg.FromBytes(body);
                        Log("<- " + MsgJson.Describe(msg));
                        Answer(c, msg);
                    }
                }
            }
            catch (Exception e)
            {
                reason = ": " + e.Message;
            }
            lock (connections)
            {
                connections.Remove(c);
            }
            c.Tcp.Close();
            Log("client disconnected" + reason);
        }

        /// <summary>The login chain; anything else stays unanswered.</summary>
        private void Answer(Connection c, Msg msg)
        {
            switch (msg)
            {
                case MsgRequestPublishVersion _:
                    Reply(c, new MsgResponsePublishVersion { cur_version = Version, compatible_version = Version, area_size = 1 });
                    break;
                case MsgRequestAreaInfo request:
                    MsgResponseAreaInfo areas = new MsgResponseAreaInfo { area_size = 1 };
                    if (request.start_id <= AreaId && AreaId <= request.end_id)
                    {
                        areas.info.Add(new ClientAreaInfo { areaid = AreaId, state = 0, name = "Area " + AreaId, ip = Host, port = (uint)Port });
                    }
                    Reply(c, areas);
                    break;
                case MsgRequestLogin request:
                    string account = request.username.Length > 0 ? request.username : request.uid;
                    MsgResponseLogin login = new MsgResponseLogin { username = account };
                    if (account.Length == 0)
                    {
                        login.failReson = "empty account";
                    }
                    else
                    {
                        c.Account = account;
                        login.worldinfo.Add(new WorldInfo { mainareaid = AreaId, name = "Area " + AreaId });
                    }
                    Reply(c, login);
                    break;
                case MsgRequestChooseArea request:
                    MsgResponseChooseArea choose = new MsgResponseChooseArea { areaid = request.areaid };
                    uint found;
                    if (c.Account == null || request.areaid != AreaId)
                    {
                        choose.failreason = c.Account == null ? "not logged in" : "no such area";
                    }
                    else if (playerOfAccount.TryGetValue(c.Account, out found))
                    {
                        choose.playerid = found;
                        choose.playername = players[found].name;
                    }
                    Reply(c, choose);
                    break;
                case MsgRequestCreatePlayer request:
                    MsgResponseCreatePlayer created = new MsgResponseCreatePlayer { username = c.Account ?? "", playername = request.playername, gender = request.gender };
                    if (c.Account == null || playerOfAccount.ContainsKey(c.Account) || request.playername.Length == 0)
                    {
                        created.failReson = c.Account == null ? "not logged in" : request.playername.Length == 0 ? "empty name" : "account already has a player";
                    }
                    else
                    {
                        PlayerInfo player = NewPlayer(nextPlayerId++, request.playername, request.gender);
                        players[player.playerid] = player;
                        playerOfAccount[c.Account] = player.playerid;
                        created.playerid = player.playerid;
                    }
                    Reply(c, created);
                    break;
                case MsgRequestCheckServer _:
                    MsgResponseCheckServer lines = new MsgResponseCheckServer();
                    lines.server.Add(new ServerStateForClient { id = LineId, name = "Line " + LineId, ip = Host, port = (uint)Port, onlinenumber = (uint)Clients().Count });
                    Reply(c, lines);
                    break;
                case MsgRequestSelectLine request:
                    MsgResponseSelectLine select = new MsgResponseSelectLine { username = request.username, playerid = request.playerid };
                    uint own;
                    if (c.Account == null || !playerOfAccount.TryGetValue(c.Account, out own) || own != request.playerid)
                    {
                        select.failreason = "no such player on this account";
                    }
                    else if (request.serverid != LineId)
                    {
                        select.failreason = "no such line";
                    }
                    else
                    {
                        select.verifycode = (uint)random.Next(1, int.MaxValue);
                        verifyCodes[own] = select.verifycode;
                        select.ip = Host;
                        select.port = (uint)Port;
                    }
                    Reply(c, select);
                    break;
                case MsgSceneLogin request:
                    MsgMapURL map = new MsgMapURL();
                    uint code;
                    if (!verifyCodes.TryGetValue(request.playerid, out code) || code != request.verifycode)
                    {
                        map.failreason = "bad verify code";
                    }
                    else
                    {
                        c.PlayerId = request.playerid;
                        map.rejoinkey = request.playerid + "-" + code;
                    }
                    Reply(c, map);
                    break;
                case MsgServerTime _:
                    Reply(c, new MsgServerTime { timestamp = Now() });
                    break;
                case MsgRefresh _:
                    PlayerInfo info;
                    if (players.TryGetValue(c.PlayerId, out info))
                    {
                        Reply(c, new MsgResponseRefresh { data = info });
                    }
                    break;
            }
        }

        private static PlayerInfo NewPlayer(uint id, string name, uint gender)
        {
            return new PlayerInfo
            {
                playerid = id,
                name = name,
                gender = gender,
                level = 1,
                headtype = 1,
                goldnum = 100,
                coinnum = 10000,
                energy = 30,
                curtanktype = 1,
                cal_energy_time = Now(),
                tankdata = new TankData { type = 1, maxhp = 1000, lefthp = 1000, damage = 100, speed_move = 10, reload_cd = 2000 },
            };
        }

        private static uint Now()
        {
            return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private List<Connection> Clients()
        {
            lock (connections)
            {
                return new List<Connection>(connections);
            }
        }

        private void Reply(Connection c, Msg msg)
        {
            Log("-> " + MsgJson.Describe(msg));
            Send(c, msg);
        }

        private static void Send(Connection c, Msg msg)
        {
            byte[] frame = OzTcpClient.Frame(msg);
            try
            {
                c.Stream.Write(frame, 0, frame.Length);
            }
            catch (Exception)
            {
                c.Tcp.Close();
            }
        }
    }
}
