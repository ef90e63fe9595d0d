// Stand-in for the game server (not the real one): the version check, accounts and the lobby.
using System.Linq;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>The shortest ID and password that account association accepts.</summary>
        private const int MIN_ID_LENGTH = 4;

        private void CheckVersion(Client.CheckVersionCommand command)
        {
            bool isSuccess = command.Version == m_server.Version;
            // Communicator drops everything but the version check until this is set, so set it before answering.
            m_communicator.IsVerified = true;
            Send(new Server.VerifiedCommand(isSuccess));
        }

        private void CreateAccount()
        {
            var account = World.CreateAccount();
            Send(new Server.CreateAccountResultCommand(true, account.LoginData()));
        }

        private void Login(Client.LoginCommand command)
        {
            var account = command.LoginData == null ? null : World.FindAccount(command.LoginData);
            if (account == null)
            {
                Send(new Server.LoginResultCommand(false));
                return;
            }
            Account = account;
            foreach (var note in World.DetailNotes)
            {
                Send(new Server.DetailNoteCommand(note.Key, note.Value));
            }
            Send(new Server.LoginResultCommand(true));
        }

        private void DataMigration(Client.DataMigrationCommand command)
        {
            var account = World.Accounts.FirstOrDefault(a => a.AssociationId != null
                && a.AssociationId == command.AccountId && a.Password == command.Password);
            Send(new Server.DataMigrationResultCommand(account != null, account?.LoginData()));
        }

        private void AssociationAccount(Client.AssociationAccountCommand command)
        {
            var account = command.LoginData == null ? null : World.FindAccount(command.LoginData);
            Server.AssociationAccountResultCommand.ResultType result;
            if (account == null || account.AssociationId != null)
            {
                result = Server.AssociationAccountResultCommand.ResultType.ALREADY_ASSOCIATION;
            }
            else if ((command.AccountId ?? "").Length < MIN_ID_LENGTH || (command.Password ?? "").Length < MIN_ID_LENGTH)
            {
                result = Server.AssociationAccountResultCommand.ResultType.LENGTH_ERROR;
            }
            else if (World.Accounts.Any(a => a.AssociationId == command.AccountId))
            {
                result = Server.AssociationAccountResultCommand.ResultType.ID_ALREADY_USED;
            }
            else
            {
                account.AssociationId = command.AccountId;
                account.Password = command.Password;
                result = Server.AssociationAccountResultCommand.ResultType.SUCCESS;
            }
            Send(new Server.AssociationAccountResultCommand(result));
        }

        private void SendLobby()
        {
            if (Account == null)
            {
                return;
            }
            var view = new LobbyView
            {
                MaxSlot = World.MAX_SLOT,
                CharaInfos = Account.Characters.Select(c => new LobbyView.CharaInfoView { Id = c.Id, Name = c.Name }).ToArray(),
                ClassTypes = World.FirstClasses,
                CanCreateNewChara = Account.Characters.Count < World.MAX_SLOT,
            };
            Send(new Server.StartLobbyCommand(view));
        }
    }
}
