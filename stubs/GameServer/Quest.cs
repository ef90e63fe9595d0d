// Stand-in for the game server (not the real one): a quest of the quest counter, and where a character stands with it.
namespace GameServer
{
    public class Quest
    {
        public int Id { get; set; }

        public QuestRank Rank { get; set; }

        public string Title { get; set; }

        public string ClearCondition { get; set; }

        public string Prize { get; set; }

        /// <summary>The GP its prize pays.</summary>
        public int PrizeMoney { get; set; }

        /// <summary>The enemy whose defeat completes it, if one does.</summary>
        public EnemyClassType? Enemy { get; set; }
    }
}
