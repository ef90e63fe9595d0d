// Stand-in for the game server (not the real one): the script of an NPC, as steps run one a turn.
using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// The steps an NPC runs for a session: the first on ActionForUnit, each next one on ExecuteNextNpcAction.
    /// </summary>
    public class Script
    {
        private readonly List<Action<Session>> m_steps = new List<Action<Session>>();

        public Script Then(Action<Session> step)
        {
            m_steps.Add(step);
            return this;
        }

        /// <summary>A message window; it has a next step unless it is the last.</summary>
        public Script Say(string title, string message)
        {
            int index = m_steps.Count;
            return Then(session => session.Send(new Server.NpcMessageCommand(title, message, index + 1 < m_steps.Count)));
        }

        public int Count => m_steps.Count;

        public void Run(int step, Session session)
        {
            m_steps[step](session);
        }
    }
}
