// Stand-in for the game server (not the real one): the character lobby.
using System.Linq;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>The character that is in the game, or null in the lobby.</summary>
        public Character Character { get; private set; }

        private void RegisterChara(Client.RegisterCharaCommand command)
        {
            var data = command.Data;
            bool isSuccess = Account != null && data != null && !string.IsNullOrEmpty(data.Name)
                && !data.Name.Contains("[GM]") && Account.Characters.Count < World.MAX_SLOT
                && World.FindCharacter(data.Name) == null && World.FirstClasses.Contains(data.ClassType);
            if (isSuccess)
            {
                World.CreateCharacter(Account, data);
            }
            Send(new Server.RegisterCharaResultCommand(isSuccess));
        }

        private void RemoveChara(Client.RemoveCharaCommand command)
        {
            Account?.Characters.RemoveAll(c => c.Id == command.Id);
            Send(new Server.RemoveCharaResultCommand());
        }

        private void GameStart(Client.GameStartCommand command)
        {
            Character = Account?.Characters.FirstOrDefault(c => c.Id == command.Id);
            if (Character == null)
            {
                return;
            }
            m_isFriendsSent = false;
            Send(new Server.GameStartCommand());
            EnterField(Character.FieldId, Character.Position);
        }

        private void Logout()
        {
            LeaveField();
            Account = null;
            Character = null;
            Send(new Server.LogoutCommand());
        }
    }
}
