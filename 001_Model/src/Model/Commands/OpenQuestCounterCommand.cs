/*
 * Carries an array of QuestRank values as protobuf field 1, stored by reference without copying.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenQuestCounterCommand : ICommand
    {
        [ProtoMember(1)]
        public QuestRank[] Ranks { get; private set; }

        public OpenQuestCounterCommand() { }

        public OpenQuestCounterCommand(QuestRank[] ranks)
        {
            Ranks = ranks;
        }
    }
}
