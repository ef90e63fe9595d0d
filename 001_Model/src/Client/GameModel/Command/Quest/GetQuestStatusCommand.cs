/*
 * Protobuf ICommand carrying one integer id as tag 1, fixed by the constructor or by
 * deserialization.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class GetQuestStatusCommand : ICommand
    {
        [ProtoMember(1)]
        public int Id { get; private set; }

        public GetQuestStatusCommand() { }
        
        public GetQuestStatusCommand(int id)
        {
            Id = id;
        }
    }
}
