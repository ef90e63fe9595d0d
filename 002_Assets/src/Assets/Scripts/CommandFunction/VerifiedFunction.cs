namespace CommandFunction
{
    using NewUI;
    using Server;

    /// <summary>
    /// 認証応答.
    /// </summary>
    public class VerifiedFunction : UI.GameCommandFunction<VerifiedCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(VerifiedCommand command)
        {
            UI.LogService.LogWarning("VerifiedFunction = " + command.IsSuccess);

            if (command.IsSuccess)
            {
                UI.NetworkComponent.Instance.Communicator.IsVerified = command.IsSuccess;
            }
            else
            {
                UIManager.Instance.CreateStackUI(
                    new MessageUI(
                        "認証失敗",
                        "バージョンが異なります。\nPBOPatcherにて最新バージョンにアップデートしてください。",
                        () =>
                        {
                            UI.NetworkComponent.Instance.Communicator.IsVerified = command.IsSuccess;
                        }));
            }
        }
    }
}
