// Stand-in for OzNet's TCP client (OzNet.Client): frames [4-byte body length][4-byte _MsgId][protobuf body],
// little-endian, reads on a background thread and dispatches on the caller's thread in Update. It dials the host
// in the setting GAME_SERVER_HOST (default 127.0.0.1) at the port asked for, never the address the code names.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf.Net;

namespace OzNet.Client
{
    public delegate void ConnectResultHandler(bool connected);

    /// <summary>Told of every message the client sends (send = true) or receives, connected or not.</summary>
    public static class Connector
    {
        public static Action<Msg, bool> OnDebugMsg;

        internal static void Debug(Msg msg, bool send)
        {
            Action<Msg, bool> handler = OnDebugMsg;
            if (handler != null)
            {
                handler(msg, send);
            }
        }
    }

    public class OzTcpClient : MsgRouter
    {
        public static readonly OzTcpClient instance = new OzTcpClient();

        /// <summary>Raised from Update once a Connect attempt has succeeded or failed.</summary>
        public ConnectResultHandler connectResultHandler;

        public readonly MsgFactory Factory = new MsgFactory();

        private TcpClient tcp;
        private NetworkStream stream;
        private readonly object sendLock = new object();
        private readonly ConcurrentQueue<Tuple<uint, byte[]>> received = new ConcurrentQueue<Tuple<uint, byte[]>>();
        private readonly ConcurrentQueue<bool> connectResults = new ConcurrentQueue<bool>();
        private volatile bool connected;

        public bool isConnected
        {
            get { return connected; }
        }

        public static string ServerHost
        {
            get { return Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1"; }
        }

        public void Connect(string ip, int port)
        {
            Close();
            TcpClient client = new TcpClient();
            tcp = client;
            client.ConnectAsync(ServerHost, port).ContinueWith(task =>
            {
                if (tcp != client)
                {
                    return;
                }
                bool ok = !task.IsFaulted && !task.IsCanceled && client.Connected;
                if (ok)
                {
                    stream = client.GetStream();
                    connected = true;
                    Thread reader = new Thread(() => ReadLoop(client)) { IsBackground = true, Name = "OzTcpClient" };
                    reader.Start();
                }
                connectResults.Enqueue(ok);
            });
        }

        public void Close()
        {
            connected = false;
            if (tcp != null)
            {
                tcp.Close();
                tcp = null;
            }
            stream = null;
            Tuple<uint, byte[]> dropped;
            while (received.TryDequeue(out dropped)) { }
        }

        public void SendMsg(Msg msg)
        {
            Connector.Debug(msg, true);
            NetworkStream s = stream;
            if (!connected || s == null)
            {
                return;
            }
            byte[] frame = Frame(msg);
            try
            {
                lock (sendLock)
                {
                    s.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e)
            {
                Logger.Log("send failed: " + e.Message, LogLevel.Err);
                connected = false;
            }
        }

        /// <summary>Raises connect results and dispatches what arrived, on the caller's thread.</summary>
        public void Update(float deltaTime)
        {
            bool result;
            while (connectResults.TryDequeue(out result))
            {
                ConnectResultHandler handler = connectResultHandler;
                if (handler != null)
                {
                    handler(result);
                }
            }
            Tuple<uint, byte[]> frame;
            while (received.TryDequeue(out frame))
            {
                Msg msg = Factory.Create(frame.Item1);
                if (msg == null)
                {
                    Logger.Log("unknown message id " + frame.Item1, LogLevel.Warn);
                    continue;
                }
                msg.FromBytes(frame.Item2);
                Connector.Debug(msg, false);
                FireMsg(msg);
            }
        }

        private void ReadLoop(TcpClient client)
        {
            try
            {
                NetworkStream s = client.GetStream();
                byte[] header = new byte[8];
                while (ReadFully(s, header))
                {
                    int length = BitConverter.ToInt32(header, 0);
                    uint id = BitConverter.ToUInt32(header, 4);
                    byte[] body = new byte[length];
                    if (!ReadFully(s, body))
                    {
                        break;
                    }
                    received.Enqueue(Tuple.Create(id, body));
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
            if (tcp == client)
            {
                connected = false;
            }
        }

        /// <summary>The message as it goes on the wire: [body length][_MsgId][protobuf body].</summary>
        public static byte[] Frame(Msg msg)
        {
            byte[] body = msg.ToBytes();
            byte[] frame = new byte[8 + body.Length];
            BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), body.Length);
            BitConverter.TryWriteBytes(new Span<byte>(frame, 4, 4), msg._MsgId);
            Buffer.BlockCopy(body, 0, frame, 8, body.Length);
            return frame;
        }

        public static bool ReadFully(Stream s, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = s.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }
    }
}
