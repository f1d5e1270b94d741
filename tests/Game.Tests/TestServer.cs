using System;
using System.Threading;
using OzNet.Client;

namespace Game.Tests
{
    // The server stand-in on a free loopback port, with the client connected to it as after a login.
    static class TestServer
    {
        public static GameServer.Server Connect()
        {
            GameServer.Server server = new GameServer.Server { Log = line => { } };
            // Port 0 takes any free loopback port; server.Port reports it.
            server.Start(0);
            OzTcpClient.instance.Connect("test", server.Port);
            // Polls every 5 ms for up to 5 s, then returns the server even if the client never
            // connected.
            DateTime end = DateTime.UtcNow.AddSeconds(5);
            while (!OzTcpClient.instance.isConnected && DateTime.UtcNow < end)
            {
                Thread.Sleep(5);
            }
            return server;
        }
    }
}
