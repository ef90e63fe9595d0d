/*
 * Handles the account-creation result on the title screen. On success the returned login data is
 * saved to SaveData.dat. When the player dismisses the completion message, the data is read back
 * from that file and sent as a LoginCommand while the login loading indicator runs. On failure a
 * contact-the-developer message is shown with no callback.
 */
using UnityEngine;
using Server;
using NewUI;
using CommandFunction;
using Client;

namespace CommandFunction
{
    /// <summary>
    /// アカウント登録結果のコマンド機能
    /// </summary>
    public class CreateAccountResultFunction : TitleCommandFunction<CreateAccountResultCommand>
    {
        /// <summary>
        /// アカウント登録結果のコマンドが実行された時の挙動
        /// </summary>
        /// <param name="command">アカウント登録結果のコマンド</param>
        protected override void OnExecute(CreateAccountResultCommand command)
        {
            if (command.IsSuccess)
            {
                //データのセーブ
                FileUtils.SaveFile("SaveData.dat", command.LoginData);

                UIManager.Instance.CreateStackUI(new MessageUI("冒険の書 登録", "登録が完了しました!!", () =>
                {
                    LoadingComponent.Instance.BeginLoad(LoadType.LOGIN);

                    // The login reads the file just written, not command.LoginData, so it depends
                    // on that save having succeeded.
                    var loginData = FileUtils.LoadFile<LoginData>("SaveData.dat");
                    NetworkComponent.Instance.SendCommand(new LoginCommand(loginData));
                }));
            }
            else
            {
                UIManager.Instance.CreateStackUI(new MessageUI("冒険の書 登録", "登録に失敗しました。\n開発者までお問い合わせください。", null));
            }

            // The create-account indicator ends on both paths, right after the message is stacked
            // rather than when it is dismissed.
            LoadingComponent.Instance.EndLoad(LoadType.CREATE_ACCOUNT);
        }
    }
}
