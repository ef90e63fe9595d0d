/*
 * Opens the quest counter for the ranks the command offers. With no ranks, it shows a message and
 * continues the NPC sequence. Otherwise it loads the quest counter prefab, fills its greeting with
 * the player's quest points and lists one entry per rank. Choosing an entry requests that rank's
 * quest list, and closing the UI continues the NPC sequence.
 */
using System.Collections.Generic;
using UnityEngine;
using NewUI;
using Client;
using Server;
using UnityEngine.UI;

namespace CommandFunction
{
    /// <summary>
    /// クエストカウンターを開く機能
    /// </summary>
    public class OpenQuestCounterFunction : GameCommandFunction<OpenQuestCounterCommand>
    {
        protected override void OnExecute(OpenQuestCounterCommand command)
        {
            if (command.Ranks == null)
            {
                MessageDialogComponent.Create("クエストカウンター", "受けられるクエストはありません。", () =>
                {
                });

                SendCommand(new ExecuteNextNpcActionCommand());
                return;
            }

            var summaries = new List<string>();
            // Entries are built in Ranks order, so the index returned by the list maps straight
            // into command.Ranks; for example, index 1 is the second rank.
            command.Ranks.ForEach((rank) =>
            {
                summaries.Add("通常クエスト RANK:" + rank);
            });

            OldBaseUI ui = new OldBaseUI(GUIPrefabPath.QUEST_COUNTER_UI, true, ()=>
            {
                // NPC処理完了
                SendCommand(new ExecuteNextNpcActionCommand());
            });

            // The text component is found by the child name MessageText inside the prefab.
            var messageText = ui.GameObject.GetComponentInNamedChild<Text>("MessageText", false);
            messageText.text = "クエストカウンターへようこそ。\n";
            messageText.text += "貴方の貢献度は 【" + UnitComp.SubStatus[SubStatusType.QUEST_POINT] + "】です。\n";
            messageText.text += "見たいクエストのランクを選んでください。";

            ui.GameObject.GetComponentInChildren<TextListComponent>().Create(summaries, (index) =>
            {
                SendCommand(new GetQuestListCommand(command.Ranks[index]));
            });
        }
    }
}
