/*
 * Shows a yes/no dialog with a quest's condition, prize and clear count, plus a question that
 * depends on the quest's status. It asks to accept when NORMAL, to discard when ACCEPTED, and to
 * claim the prize when COMPLETED. A yes answer sends the matching request for that quest's Id.
 */
using UnityEngine;
using Client;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// クエストの詳細を開く機能
    /// </summary>
    public class OpenQuestDetailsFunction : GameCommandFunction<OpenQuestDetailsCommand>
    {
        protected override void OnExecute(OpenQuestDetailsCommand command)
        {
            // Each detail goes on its own line, and the status question is appended after them.
            string text = "【条件】" + command.Details.ClearCondition + "\n";
            text += "【報酬】" + command.Details.Prize + "\n";
            text += "【クリア回数】" + command.Details.CompletedCount + "\n";

            if (command.Details.QuestStatus == QuestStatus.NORMAL)
            {
                text += "このクエストを受けますか?";
            }
            else if (command.Details.QuestStatus == QuestStatus.ACCEPTED)
            {
                text += "クエストを破棄しますか?";
            }
            else if (command.Details.QuestStatus == QuestStatus.COMPLETED)
            {
                text += "報酬を受け取りますか?";
            }

            // On yes, the status captured in the command picks the request. Then the NPC sequence
            // advances and every stack UI is destroyed. A no answer sends nothing.
            YesNoMessageDialogComponent.Create(command.Details.Title, text, (isYes) =>
            {
                if (isYes)
                {
                    if (command.Details.QuestStatus == QuestStatus.NORMAL)
                    {
                        SendCommand(new AcceptQuestCommand(command.Details.Id));
                    }
                    else if (command.Details.QuestStatus == QuestStatus.ACCEPTED)
                    {
                        SendCommand(new CancelQuestCommand(command.Details.Id));
                    }
                    else if (command.Details.QuestStatus == QuestStatus.COMPLETED)
                    {
                        SendCommand(new GetQuestPrizeCommand(command.Details.Id));
                    }

                    SendCommand(new ExecuteNextNpcActionCommand());
                    StackUI.DestroyAll();
                }
            });
        }
    }
}
