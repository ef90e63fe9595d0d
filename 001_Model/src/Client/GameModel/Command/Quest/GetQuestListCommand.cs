/*
 * Protobuf ICommand carrying one QuestRank as tag 1. Default construction leaves the enum's zero
 * value.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class GetQuestListCommand : ICommand
    {
        [ProtoMember(1)]
        public QuestRank Rank { get; private set; }

        public GetQuestListCommand() { }

        public GetQuestListCommand(QuestRank rank)
        {
            Rank = rank;
        }
    }
}
