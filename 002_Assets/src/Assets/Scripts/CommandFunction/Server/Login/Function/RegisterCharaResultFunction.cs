/*
 * Ends the character-registration loading state and reports the result in a message box. On
 * success, closing the message clears every stacked UI, starts the lobby loading state and
 * requests the lobby. On failure, the message says the name is taken or uses [GM], and closing it
 * does nothing more.
 */
using NewUI;

namespace CommandFunction
{
    /// <summary>
    /// キャラクター登録結果を通知するFunction
    /// </summary>
    public class RegisterCharaResultFunction : LobbyCommandFunction<Server.RegisterCharaResultCommand>
    {
        protected override void OnExecute(Server.RegisterCharaResultCommand command)
        {
            LoadingComponent.Instance.EndLoad(LoadType.REGISTER_CHARA);

            if(command.IsSuccess)
            {
                UIManager.Instance.CreateStackUI<MessageUI>(new MessageUI("キャラクター登録", "キャラクター登録に成功しました。", () =>
                {
                    UIManager.Instance.DestroyAllStackUI();
                    LoadingComponent.Instance.BeginLoad(LoadType.GET_LOBBY);
                    NetworkComponent.Instance.SendCommand(new Client.GetLobbyCommand());
                }));
            }
            else
            {
                UIManager.Instance.CreateStackUI<MessageUI>(new MessageUI("キャラクター登録", "キャラクター登録に失敗しました。\n既に使用されている名前や[GM]は使用できません。", () =>
                {
                }));
            }
        }
    }
}
