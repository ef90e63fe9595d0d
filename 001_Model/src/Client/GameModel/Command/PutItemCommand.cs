/*
 * Protobuf ICommand carrying one long item id as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class PutItemCommand : ICommand
    {
        [ProtoMember(1)]
        public long Id { get; private set; }

        public PutItemCommand() { }

        public PutItemCommand(long id)
        {
            Id = id;
        }
    }
}
