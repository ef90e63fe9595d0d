/*
 * Asks whether to use the inn and shows the price from the command. Yes sends UseInnCommand; no
 * sends ExecuteNextNpcActionCommand.
 */
using UnityEngine;
using NewUI;
using Client;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// 宿のメニューを開く機能
    /// </summary>
    public class OpenInnFunction : GameCommandFunction<OpenInnCommand>
    {
        /// <summary>
        /// 宿のメニューを開く機能が実行された時の挙動
        /// </summary>
        /// <param name="command">宿のメニューを開くコマンド</param>
        protected override void OnExecute(OpenInnCommand command)
        {
            UIManager.Instance.CreateStackUI(
                new YesNoMessageUI("宿を利用しますか?",
                                   "HPとSPを回復します。\nSPも半分まで回復しますよ。\n" + command.Price + "GP必要です。",
                                   () =>
                {
                    // Only the No branch sends ExecuteNextNpcActionCommand; Yes sends just the inn
                    // request.
                    SendCommand(new UseInnCommand());
                },
                    () =>
                {
                    SendCommand(new ExecuteNextNpcActionCommand());
                }));
        }
    }
}
