/*
 * Opens the friend-request screen filled with the requests the server returned, then ends the
 * loading state used while fetching them.
 */
using NewUI;

namespace CommandFunction
{
    /// <summary>
    /// 友達申請画面を開き、申請一覧を表示するFunction
    /// </summary>
    public class FriendRequestFunction : GameCommandFunction<Server.FriendRequestCommand>
    {
        protected override void OnExecute(Server.FriendRequestCommand command)
        {
            UIManager.Instance.CreateStackUI<FriendRequestsUI>(new FriendRequestsUI(command.Requests));
            LoadingComponent.Instance.EndLoad(LoadType.GET_FRIEND_REQUESTS);
        }
    }
}
