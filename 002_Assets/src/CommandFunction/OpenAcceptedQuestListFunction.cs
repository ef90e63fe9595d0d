/*
 * Opens the quest menu as a stacked UI, passing the accepted-quest views from the command
 * unchanged.
 */
using UnityEngine;
using NewUI;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// 「受けたクエストを確認する」のコマンド機能
    /// </summary>
    public class OpenAcceptedQuestListFunction : GameCommandFunction<OpenAcceptedQuestListCommand>
    {
        /// <summary>
        /// 「受けたクエストを確認する」が実行された時の挙動
        /// </summary>
        /// <param name="command">受けたクエスト一覧のコマンド</param>
        protected override void OnExecute(OpenAcceptedQuestListCommand command)
        {
            // No null check is made on Views; QuestMenuUI receives whatever the command holds.
            UIManager.Instance.CreateStackUI(new QuestMenuUI(command.Views));
        }
    }
}
