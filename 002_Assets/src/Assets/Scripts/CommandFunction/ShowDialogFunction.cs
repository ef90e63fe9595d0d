/*
 * Pushes a message dialog with the command's title and text onto the stacked UI; closing the
 * dialog runs an empty callback and nothing else.
 */
namespace CommandFunction
{
    using Server;
    using UI;

    /// <summary>
    /// ダイアログ表示処理.
    /// </summary>
    public class ShowDialogFunction : GameCommandFunction<ShowDialogCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(ShowDialogCommand command)
        {
            var ui = new NewUI.MessageUI(command.Title, command.Message, () => { });
            NewUI.UIManager.Instance.CreateStackUI(ui);
        }
    }
}
