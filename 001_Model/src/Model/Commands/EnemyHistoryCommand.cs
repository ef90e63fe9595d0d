/*
 * Holds two message types: one carries a single enemy history entry and the other an array of
 * entries, each as protobuf field 1.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class UpdateEnemyHistoryCommand : ICommand
    {
        [ProtoMember(1)]
        public EnemyHistoryInfo History { get; private set; }

        public UpdateEnemyHistoryCommand() { }

        public UpdateEnemyHistoryCommand(EnemyHistoryInfo history)
        {
            History = history;
        }
    }

    /// <summary>
    /// Array form: its constructor keeps the caller's array reference without copying it, and
    /// numbers its field apart from the single-entry type.
    /// </summary>
    [ProtoContract]
    public class EnemyHistoryCommand : ICommand
    {
        [ProtoMember(1)]
        public EnemyHistoryInfo[] Histories { get; private set; }

        public EnemyHistoryCommand() { }

        public EnemyHistoryCommand(EnemyHistoryInfo[] histories)
        {
            Histories = histories;
        }
    }
}
