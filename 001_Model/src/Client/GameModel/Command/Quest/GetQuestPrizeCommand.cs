/*
 * Protobuf ICommand carrying a single integer id as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class GetQuestPrizeCommand : ICommand
    {
        [ProtoMember(1)]
        public int Id { get; private set; }

        public GetQuestPrizeCommand() { }

        public GetQuestPrizeCommand(int id)
        {
            Id = id;
        }
    }
}
