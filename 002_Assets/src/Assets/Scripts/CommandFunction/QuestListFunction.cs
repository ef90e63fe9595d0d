/*
 * Shows the quest counter's list. With no quests it shows a message and lets the NPC action
 * sequence continue; otherwise it lists quest titles and requests the details of the chosen quest.
 */
namespace CommandFunction
{
    using System.Collections.Generic;
    using Client;
    using NewUI;
    using Server;

    /// <summary>
    /// クエスト一覧の取得応答.
    /// </summary>
    public class QuestListFunction : GameCommandFunction<QuestListCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(QuestListCommand command)
        {
            if (command.Views == null)
            {
                MessageDialogComponent.Create(
                    "クエストカウンター",
                    "受けられるクエストはありません。",
                    () => { },
                    false);
                // Sent right away, not when the message closes.
                this.SendCommand(new ExecuteNextNpcActionCommand());
                return;
            }

            var quests = command.Views;
            var summaries = new List<string>();
            // Titles are added in list order, so the index passed back by the text list maps
            // straight to the quest at the same position.
            quests.ForEach(q => summaries.Add(q.Title));

            var baseUi = new OldBaseUI(
                           GUIPrefabPath.QUEST_LIST_UI, true, () => { });

            var listComp = baseUi.GameObject
                    .GetComponentInChildren<TextListComponent>();

            listComp.Create(
                summaries,
                (index) =>
                {
                    var quest = quests[index];
                    this.SendCommand(new GetQuestDetailsCommand(quest.Id));
                });
        }
    }
}
