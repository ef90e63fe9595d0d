// Stand-in for the game server (not the real one): starts the stand-in on 127.0.0.1:15000 until the process is stopped.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (new ServerHost(15000))
            {
                Console.WriteLine("stand-in game server on 127.0.0.1:15000; Ctrl+C stops it");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
