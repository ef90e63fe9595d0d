// Stand-in for the game server (not the real one): an account and its characters, in memory.
using System.Collections.Generic;

namespace GameServer
{
    public class Account
    {
        public long Id { get; set; }

        /// <summary>The secret that the client keeps in its save data.</summary>
        public string LoginCode { get; set; }

        /// <summary>The ID registered through account association, or null.</summary>
        public string AssociationId { get; set; }

        public string Password { get; set; }

        public List<Character> Characters { get; } = new List<Character>();

        public LoginData LoginData()
        {
            return new LoginData { AccountId = Id, LoginCode = LoginCode };
        }
    }
}
