/*
 * Checks the client network layer apart from the game. A message's ToBytes and FromBytes must
 * round-trip. On a real loopback socket, a frame is an 8-byte header, the body length and then the
 * message id, each a 4-byte integer in BitConverter's byte order, followed by the body. Received
 * frames reach listeners only when Update runs, so Pump calls Update with short sleeps until a
 * condition holds or 5 s pass. The assembly attribute turns off parallel runs across the test
 * classes, which share the OzTcpClient singleton, and Dispose closes that client after each test.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using game_common.net_msg;
using OzNet.Client;
using ProtoBuf.Net;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class NetTests : IDisposable
    {
        public void Dispose()
        {
            OzTcpClient.instance.Close();
        }

        [Fact]
        public void MessageWritesAndReadsBackThroughItsOwnCode()
        {
            MsgNotifyPlayerAdd sent = new MsgNotifyPlayerAdd();
            DungeonPlayerInfo info = new DungeonPlayerInfo { player_id = 7, name = "坦克", hp = 2500, pos_x = 1.5f };
            info.tankdata = new TankData { type = 13, maxhp = 3000, speed_move = 5400 };
            info.buf_type.Add(1);
            info.buf_type.Add(4);
            sent.data.Add(info);
            sent.destroyed_items.Add(99);

            MsgNotifyPlayerAdd read = new MsgNotifyPlayerAdd();
            // The round trip covers a nested message, repeated fields, a float and a name outside
            // ASCII.
            read.FromBytes(sent.ToBytes());

            DungeonPlayerInfo got = Assert.Single(read.data);
            Assert.Equal(7u, got.player_id);
            Assert.Equal("坦克", got.name);
            Assert.Equal(2500, got.hp);
            Assert.Equal(1.5f, got.pos_x);
            Assert.Equal(new List<uint> { 1, 4 }, got.buf_type);
            Assert.Equal(13, got.tankdata.type);
            Assert.Equal(5400, got.tankdata.speed_move);
            Assert.Equal(new List<uint> { 99 }, read.destroyed_items);
        }

        [Fact]
        public void SentMessageArrivesInTheFrameFormat()
        {
            TcpListener listener = Listen();
            Connect(listener);
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                MsgRequestLogin login = new MsgRequestLogin { username = "player1" };
                OzTcpClient.instance.SendMsg(login);

                byte[] header = ReadExactly(peer.GetStream(), 8);
                // The first four header bytes give the body length, which is exactly how many
                // bytes are read next.
                int length = BitConverter.ToInt32(header, 0);
                Assert.Equal(login._MsgId, BitConverter.ToUInt32(header, 4));
                MsgRequestLogin got = new MsgRequestLogin();
                got.FromBytes(ReadExactly(peer.GetStream(), length));
                Assert.Equal("player1", got.username);
            }
            listener.Stop();
        }

        [Fact]
        public void ArrivedFrameReachesItsListenerDuringUpdateOnly()
        {
            GameManager.Register(OzTcpClient.instance.Factory);
            TcpListener listener = Listen();
            Connect(listener);
            MsgResponseLogin received = null;
            MsgHandler handler = (msg, router) => received = (MsgResponseLogin)msg;
            OzTcpClient.instance.AddMessageListener<MsgResponseLogin>(handler);
            try
            {
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    byte[] body = new MsgResponseLogin { failReson = "busy" }.ToBytes();
                    // The frame is built by hand in the layout the previous test reads: length at
                    // offset 0, message id at 4, body from 8.
                    byte[] frame = new byte[8 + body.Length];
                    BitConverter.GetBytes(body.Length).CopyTo(frame, 0);
                    BitConverter.GetBytes(new MsgResponseLogin()._MsgId).CopyTo(frame, 4);
                    body.CopyTo(frame, 8);
                    peer.GetStream().Write(frame, 0, frame.Length);

                    // 300 ms of real time pass without Update, and the handler must not have run
                    // yet.
                    Thread.Sleep(300);
                    Assert.Null(received);
                    Pump(() => received != null);
                    Assert.Equal("busy", received.failReson);
                }
            }
            finally
            {
                // The listener is removed in finally, because the singleton client would otherwise
                // keep this test's handler.
                OzTcpClient.instance.RemoveMessageListener<MsgResponseLogin>(handler);
                listener.Stop();
            }
        }

        [Fact]
        public void RefusedConnectionReportsFalse()
        {
            TcpListener listener = Listen();
            // Taking a free port and then stopping its listener leaves a port where the connection
            // is refused.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            bool? result = null;
            ConnectResultHandler handler = ok => result = ok;
            OzTcpClient.instance.connectResultHandler += handler;
            OzTcpClient.instance.Connect("203.0.113.10", port);
            Pump(() => result != null);
            OzTcpClient.instance.connectResultHandler -= handler;
            Assert.False(result);
            Assert.False(OzTcpClient.instance.isConnected);
        }

        private static TcpListener Listen()
        {
            // Port 0 lets the system pick a free port, which callers read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        private static void Connect(TcpListener listener)
        {
            bool? result = null;
            // The handler is removed after the wait, so later connects do not write into this
            // call's result.
            ConnectResultHandler handler = ok => result = ok;
            OzTcpClient.instance.connectResultHandler += handler;
            OzTcpClient.instance.Connect("203.0.113.10", ((IPEndPoint)listener.LocalEndpoint).Port);
            Pump(() => result != null);
            OzTcpClient.instance.connectResultHandler -= handler;
            Assert.True(result);
        }

        private static void Pump(Func<bool> done)
        {
            // Pump returns quietly on timeout; callers assert on the condition themselves.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!done() && DateTime.Now < end)
            {
                Thread.Sleep(10);
                OzTcpClient.instance.Update(0.01f);
            }
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            // Stream.ReadExactly throws EndOfStreamException if the peer closes before count bytes
            // arrive.
            stream.ReadExactly(buffer, 0, count);
            return buffer;
        }
    }
}
