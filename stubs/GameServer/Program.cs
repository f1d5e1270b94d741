// Plain stand-in for the game's server: the console program. Listens at GAME_SERVER_PORT (default 10000) and hands
// each typed line to Server.HandleLine; when input ends it keeps serving until the process is stopped.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string setting = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            Server server = new Server();
            server.Start(string.IsNullOrEmpty(setting) ? 10000 : int.Parse(setting));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                server.HandleLine(line);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
