// Stand-in for the game server (not the real one): a character's state of one quest.
namespace GameServer
{
    public class QuestProgress
    {
        public QuestStatus Status { get; set; }

        public int CompletedCount { get; set; }

        /// <summary>How far it has got, as the client shows it.</summary>
        public string Process { get; set; } = "0/1";
    }
}
