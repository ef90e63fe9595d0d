/*
 * Shows the server's message about a market listing attempt in a simple popup titled マーケット;
 * closing it does nothing further.
 */
namespace CommandFunction
{
    using NewUI;
    using Server;

    /// <summary>
    /// マーケット出品結果.
    /// </summary>
    public class RegisterUserShopResultFunction : GameCommandFunction<RegisterUserShopResultCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(RegisterUserShopResultCommand command)
        {
            UIFactory.ShowSimplePopup("マーケット", command.Message, () => { });
        }
    }
}
