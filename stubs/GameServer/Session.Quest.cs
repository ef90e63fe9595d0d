// Stand-in for the game server (not the real one): the quest counter and the accepted quests.
using System.Linq;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>The ranks that have quests, or null (the client then says there are none).</summary>
        public void OpenQuestCounter()
        {
            var ranks = World.Quests.Select(q => q.Rank).Distinct().ToArray();
            Send(new Server.OpenQuestCounterCommand(ranks.Length > 0 ? ranks : null));
        }

        private QuestProgress Progress(int questId)
        {
            if (!Character.Quests.TryGetValue(questId, out var progress))
            {
                Character.Quests[questId] = progress = new QuestProgress();
            }
            return progress;
        }

        private QuestStatusView StatusView(Quest quest)
        {
            var progress = Progress(quest.Id);
            return new QuestStatusView
            {
                Id = quest.Id, Title = quest.Title, ClearCondition = quest.ClearCondition, Prize = quest.Prize,
                Process = progress.Process, CompletedCount = progress.CompletedCount,
            };
        }

        private void GetQuestList(Client.GetQuestListCommand command)
        {
            var views = World.Quests.Where(q => q.Rank == command.Rank).Select(q => new QuestView { Id = q.Id, Title = q.Title }).ToArray();
            Send(new Server.QuestListCommand(views.Length > 0 ? views : null));
        }

        private void GetQuestDetails(Client.GetQuestDetailsCommand command)
        {
            var quest = World.Quests.FirstOrDefault(q => q.Id == command.Id);
            if (quest != null)
            {
                var progress = Progress(quest.Id);
                Send(new Server.OpenQuestDetailsCommand(new QuestDetailsView
                {
                    Id = quest.Id, Title = quest.Title, ClearCondition = quest.ClearCondition, Prize = quest.Prize,
                    CompletedCount = progress.CompletedCount, QuestStatus = progress.Status,
                }));
            }
        }

        /// <summary>Moves the quest from one state to the next, if it is in the first.</summary>
        private bool Advance(int questId, QuestStatus from, QuestStatus to)
        {
            var progress = World.Quests.Any(q => q.Id == questId) ? Progress(questId) : null;
            if (progress == null || progress.Status != from)
            {
                return false;
            }
            progress.Status = to;
            return true;
        }

        private void AcceptQuest(Client.AcceptQuestCommand command)
        {
            if (Advance(command.Id, QuestStatus.NORMAL, QuestStatus.ACCEPTED))
            {
                Send(new Server.TelopCommand("クエスト「" + World.Quests.First(q => q.Id == command.Id).Title + "」を受けた"));
            }
        }

        private void GetQuestPrize(Client.GetQuestPrizeCommand command)
        {
            if (Advance(command.Id, QuestStatus.COMPLETED, QuestStatus.NORMAL))
            {
                var quest = World.Quests.First(q => q.Id == command.Id);
                var progress = Progress(quest.Id);
                progress.CompletedCount++;
                progress.Process = "0/1";
                Earn(quest.PrizeMoney);
                Send(new Server.PlaySECommand(Sound.SE.QUEST_COMPLETE));
            }
        }

        /// <summary>Completes the accepted quests that beating this enemy clears.</summary>
        private void CompleteQuests(EnemyClassType enemy)
        {
            foreach (var quest in World.Quests.Where(q => q.Enemy == enemy))
            {
                if (Advance(quest.Id, QuestStatus.ACCEPTED, QuestStatus.COMPLETED))
                {
                    Progress(quest.Id).Process = "1/1";
                    Send(new Server.TelopCommand("クエスト「" + quest.Title + "」を達成した"));
                }
            }
        }

        private void GetAcceptedQuestList()
        {
            var views = World.Quests.Where(q => Progress(q.Id).Status != QuestStatus.NORMAL).Select(StatusView).ToArray();
            Send(new Server.OpenAcceptedQuestListCommand(views));
        }

        private void GetQuestStatus(Client.GetQuestStatusCommand command)
        {
            var quest = World.Quests.FirstOrDefault(q => q.Id == command.Id);
            if (quest != null)
            {
                Send(new Server.OpenQuestStatusCommand(StatusView(quest)));
            }
        }
    }
}
