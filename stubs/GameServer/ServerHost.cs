// Stand-in for the game server (not the real one): accepts clients and runs every session on one thread.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Listens on 127.0.0.1 and answers each client with the Model's own Communicator. All game work runs on one
    /// thread, so the world needs no locks.
    /// </summary>
    public class ServerHost : IDisposable
    {
        private readonly TcpListener m_listener;
        private readonly List<Session> m_sessions = new List<Session>();
        private readonly Thread m_thread;
        private volatile bool m_running = true;

        public World World { get; } = new World();

        /// <summary>The protocol version this server accepts.</summary>
        public int Version { get; set; } = Communicator.VERSION;

        public ServerHost(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            m_thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
            m_thread.Start();
        }

        /// <summary>The sessions of the clients that are connected now.</summary>
        public IEnumerable<Session> Sessions => m_sessions;

        private void Loop()
        {
            while (m_running)
            {
                while (m_listener.Pending())
                {
                    m_sessions.Add(new Session(this, new Communicator(m_listener.AcceptSocket())));
                }
                foreach (var session in m_sessions.ToArray())
                {
                    try
                    {
                        session.Tick();
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("[GameServer] " + e);
                    }
                    if (!session.IsConnected)
                    {
                        session.Close();
                        m_sessions.Remove(session);
                    }
                }
                Thread.Sleep(1);
            }
            foreach (var session in m_sessions)
            {
                session.Close();
            }
        }

        /// <summary>Stops listening and closes every session.</summary>
        public void Dispose()
        {
            m_running = false;
            m_thread.Join();
            m_listener.Stop();
        }
    }
}
