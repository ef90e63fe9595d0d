/*
 * Confirms a status-bonus reset and shows the reset count and price. On yes, it checks the
 * player's money locally and sends ResetStatusBonusCommand only when the GP covers the price;
 * otherwise it shows a shortage popup. Both answers send ExecuteNextNpcActionCommand.
 */
using UnityEngine;
using NewUI;
using Client;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// リセットメニューのコマンド機能
    /// </summary>
    public class OpenResetMenuFunction : GameCommandFunction<OpenResetMenuCommand>
    {
        /// <summary>
        /// リセットメニューのコマンド機能が実行された時の挙動
        /// </summary>
        /// <param name="command">リセットメニューのコマンド</param>
        protected override void OnExecute(OpenResetMenuCommand command)
        {
            UIFactory.ConfirmPopup("ステータスボーナス初期化", command.Count + "回目のリセットだね。\n" + command.Price + "GPでリセットするよ!", () =>
            {
                // Equal money is enough: with 500 GP and a price of 500 the reset is sent.
                if (UnitComp.UnitStatus.Status[StatusType.MONEY].Value >= command.Price)
                {
                    SendCommand(new ResetStatusBonusCommand());
                }
                else
                {
                    UIFactory.ShowSimplePopup("GPが足りません", "リセットには" + command.Price + "GP必要だよ。", null);
                }

                // Sent whether or not the reset was affordable.
                SendCommand(new ExecuteNextNpcActionCommand());
            },
            () =>
            {
                SendCommand(new ExecuteNextNpcActionCommand());
            });
        }

        private void SelectReset()
        {
        }
    }
}
