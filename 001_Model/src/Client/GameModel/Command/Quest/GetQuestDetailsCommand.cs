/*
 * Protobuf ICommand carrying one integer id as tag 1, set by the constructor or by
 * deserialization.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class GetQuestDetailsCommand : ICommand
    {
        [ProtoMember(1)]
        public int Id { get; private set; }

        public GetQuestDetailsCommand() { }

        public GetQuestDetailsCommand(int id)
        {
            Id = id;
        }
    }
}
