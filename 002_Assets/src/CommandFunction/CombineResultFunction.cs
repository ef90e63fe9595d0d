/*
 * Reports an enhancement result by playing the decision or cancel sound effect and showing a popup
 * whose body is the server-supplied Message.
 */
using UnityEngine;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// 結合結果のコマンド機能
    /// </summary>
    public class CombineResultFunction : GameCommandFunction<CombineResultCommand>
    {
        /// <summary>
        /// 結合結果のコマンド機能が実行された時の挙動
        /// </summary>
        /// <param name="command">結合結果のコマンド</param>
        protected override void OnExecute(CombineResultCommand command)
        {
            SoundManager.Instance.PlaySE(command.IsSuccess ? Sound.SE.DECISION : Sound.SE.CANCEL);

            // The title is chosen by IsSuccess: success gives 強化に成功しました!!
            UIFactory.ShowSimplePopup(
                "強化に" + (command.IsSuccess ? "成功しました!!" : "失敗しました..."),
                command.Message,
                null);
        }
    }
}
