/*
 * Ends the delete loading state and shows a completion message. Closing the message starts the
 * lobby loading state and requests the lobby again, so the list is rebuilt from the server.
 */
using NewUI;

namespace CommandFunction
{
    /// <summary>
    /// キャラクター削除結果を通知するFunction
    /// </summary>
    public class RemoveCharaResultFunction : LobbyCommandFunction<Server.RemoveCharaResultCommand>
    {
        protected override void OnExecute(Server.RemoveCharaResultCommand command)
        {
            LoadingComponent.Instance.EndLoad(LoadType.DELETE_CHARA);
            UIManager.Instance.CreateStackUI<MessageUI>(new MessageUI("キャラクター削除", "削除が完了しました。", () =>
            {
                LoadingComponent.Instance.BeginLoad(LoadType.GET_LOBBY);
                NetworkComponent.Instance.SendCommand(new Client.GetLobbyCommand());
            }));
        }
    }
}
