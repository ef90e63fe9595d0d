// Stand-in for the game server (not the real one): one connected client, answering its commands.
using System;

namespace GameServer
{
    /// <summary>
    /// One client. Reads its commands and answers each with the server commands the client expects, computed from
    /// the request and the in-memory world. The answers to each area of the game are in the Session.*.cs files.
    /// </summary>
    public partial class Session
    {
        private readonly ServerHost m_server;
        private readonly Communicator m_communicator;

        public Session(ServerHost server, Communicator communicator)
        {
            m_server = server;
            m_communicator = communicator;
        }

        public bool IsConnected => m_communicator.IsConnected;

        /// <summary>The logged-in account, or null.</summary>
        public Account Account { get; private set; }

        private World World => m_server.World;

        /// <summary>Handles what has arrived, then sends what the answers queued.</summary>
        public void Tick()
        {
            for (int i = 0; i < 64; i++)
            {
                m_communicator.RefreshReadCache();
                if (m_communicator.ReadCommands.Count == 0)
                {
                    break;
                }
                while (m_communicator.ReadCommands.Count > 0)
                {
                    Handle(m_communicator.ReadCommands.Dequeue());
                }
            }
            m_communicator.RefreshSendCache();
        }

        public void Send(ICommand command)
        {
            m_communicator.AddSendCache(command);
        }

        public void Close()
        {
            LeaveField();
            m_communicator.Close();
        }

        private void Handle(ICommand command)
        {
            switch (command)
            {
                case Client.CheckVersionCommand c: CheckVersion(c); break;
                case Client.PingCommand: Send(new Server.PingCommand()); break;
                case Client.TryCreateAccountCommand: CreateAccount(); break;
                case Client.LoginCommand c: Login(c); break;
                case Client.DataMigrationCommand c: DataMigration(c); break;
                case Client.AssociationAccountCommand c: AssociationAccount(c); break;
                case Client.GetLobbyCommand: SendLobby(); break;
                case Client.RegisterCharaCommand c: RegisterChara(c); break;
                case Client.RemoveCharaCommand c: RemoveChara(c); break;
                case Client.GameStartCommand c: GameStart(c); break;
                case Client.LogoutCommand: Logout(); break;
                case Client.EndCreateFieldCommand: EndCreateField(); break;
                case Client.MoveCommand c: Move(c); break;
                case Client.ChangeDirectionCommand c: ChangeDirection(c); break;
                case Client.ActionForUnitCommand: ActionForUnit(); break;
                case Client.ExecuteNextNpcActionCommand: ExecuteNextNpcAction(); break;
                case Client.PutItemCommand c: PutItem(c); break;
                case Client.PickupCommand: Pickup(); break;
                case Client.MessageCommand c: Message(c); break;
                case Client.ChangeTileCommand c: ChangeTile(c); break;
                case Client.ChangeTileTypeCommand c: ChangeTileType(c); break;
                case Client.SetFieldObjectCommand c: SetFieldObject(c); break;
                case Client.BattleActionCommand c: BattleAction(c); break;
                case Client.SelectStatusBonusCommand c: SelectStatusBonus(c); break;
                case Client.GetAllSkillCommand: Send(new Server.InitializeSkillsCommand(Character.Skills)); break;
                case Client.ChangeSkillModeCommand c: ChangeSkillMode(c); break;
                case Client.ChangeAbilityIndexCommand c: ChangeAbilityIndex(c); break;
                case Client.ReturnLobbyCommand: ReturnLobby(); break;
                case Client.UpAbilityLevelCommand c: UpAbilityLevel(c); break;
                case Client.BuyItemCommand c: BuyItem(c); break;
                case Client.SellItemCommand c: SellItem(c); break;
                case Client.UseInnCommand: UseInn(); break;
                case Client.GetStorageCommand: Send(new Server.StorageItemsCommand(Character.Storage)); break;
                case Client.PullStorageCommand c: PullStorage(c); break;
                case Client.AddStorageCommand c: AddStorage(c); break;
                case Client.ResetStatusBonusCommand: ResetStatusBonus(); break;
                case Client.ChangeClassCommand c: ChangeClass(c); break;
                case Client.GetCombineInfoCommand c: GetCombineInfo(c); break;
                case Client.StartCombineCommand c: StartCombine(c); break;
                case Client.GetBlackSmithSkillCommand: Send(new Server.OpenBlackSmithSkillCommand(Character.Skills)); break;
                case Client.RequestCookingCommand c: RequestCooking(c); break;
                case Client.GetQuestListCommand c: GetQuestList(c); break;
                case Client.GetQuestDetailsCommand c: GetQuestDetails(c); break;
                case Client.AcceptQuestCommand c: AcceptQuest(c); break;
                case Client.CancelQuestCommand c: Advance(c.Id, QuestStatus.ACCEPTED, QuestStatus.NORMAL); break;
                case Client.GetQuestPrizeCommand c: GetQuestPrize(c); break;
                case Client.GetAcceptedQuestListCommand: GetAcceptedQuestList(); break;
                case Client.GetQuestStatusCommand c: GetQuestStatus(c); break;
                case Client.GetFriendCommand: SendFriends(); break;
                case Client.RemoveFriendCommand c: World.SetFriends(c.CharaId, Character.Id, false); break;
                case Client.GetFriendRequestCommand: SendFriendRequests(); break;
                case Client.FriendRequestResponseCommand c: FriendRequestResponse(c); break;
                case Client.RequestFriendCommand c: RequestFriend(c); break;
                case Client.GetTimeLineCommand c: GetTimeLine(c); break;
                case Client.GetGiftCommand c: GetGift(c); break;
                case Client.GetUserStoreItemCommand c: GetUserStoreItem(c); break;
                case Client.BuyUserShopItemCommand c: BuyUserShopItem(c); break;
                case Client.RegisterUserShopItemCommand c: RegisterUserShopItem(c); break;
                case Client.GetMyStoreItemCommand: GetMyStoreItem(); break;
                case Client.UserShopItemCancelCommand c: UserShopItemCancel(c); break;
                case Client.UserShopAcceptPriceCommand c: UserShopAcceptPrice(c); break;
                default:
                    Console.Error.WriteLine("[GameServer] no answer for " + command);
                    break;
            }
        }
    }
}
