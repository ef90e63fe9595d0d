/*
 * Handles the server's login result. On success it starts the lobby load and, once the root canvas
 * has faded out, asks the server for the lobby. On failure it shows an error message.
 */
using UnityEngine;
using NewUI;
using Server;
using Client;
using CommandFunction;

namespace CommandFunction
{
    /// <summary>
    /// ログインの結果のコマンド機能
    /// </summary>
    public class LoginResultFunction : TitleCommandFunction<LoginResultCommand>
    {
        /// <summary>
        /// ログインの結果のコマンド機能が実行された時の挙動
        /// </summary>
        /// <param name="command">ログインの結果のコマンド</param>
        protected override void OnExecute(LoginResultCommand command)
        {
            //Show Result Message
            if (command.IsSuccess)
            {
                LoadingComponent.Instance.BeginLoad(LoadType.GET_LOBBY);
                BaseUI.RootCanvas.FadeOut(() =>
                {
                    NetworkComponent.Instance.SendCommand(new GetLobbyCommand());
                });
            }
            else
            {
                UIManager.Instance.CreateStackUI(new MessageUI("ログイン", "ゲームへのログインに失敗しました。", null));
            }

            // Runs right away on both branches, not after the fade, so the login loading state
            // always ends here.
            LoadingComponent.Instance.EndLoad(LoadType.LOGIN);
        }
    }
}
