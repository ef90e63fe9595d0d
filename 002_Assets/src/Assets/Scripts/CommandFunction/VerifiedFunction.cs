/*
 * Handles the server's verification reply: success sets the communicator's verified flag at once,
 * while failure shows a version mismatch dialog asking the player to update.
 */
namespace CommandFunction
{
    using NewUI;
    using Server;

    /// <summary>
    /// 認証応答.
    /// </summary>
    public class VerifiedFunction : GameCommandFunction<VerifiedCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(VerifiedCommand command)
        {
            LogService.LogWarning("VerifiedFunction = " + command.IsSuccess);

            if (command.IsSuccess)
            {
                NetworkComponent.Instance.Communicator.IsVerified = command.IsSuccess;
            }
            else
            {
                UIManager.Instance.CreateStackUI(
                    new MessageUI(
                        "認証失敗",
                        "バージョンが異なります。\nPBOPatcherにて最新バージョンにアップデートしてください。",
                        () =>
                        {
                            // The flag, false here, is written only after the player closes the
                            // dialog, so it keeps its previous value while the dialog is open.
                            NetworkComponent.Instance.Communicator.IsVerified = command.IsSuccess;
                        }));
            }
        }
    }
}
