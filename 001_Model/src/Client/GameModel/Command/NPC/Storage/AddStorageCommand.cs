/*
 * Protobuf ICommand pairing a long item id with an integer count under tags 1 and 2. The
 * constructor stores the count without checking it.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class AddStorageCommand : ICommand
    {
        [ProtoMember(1)]
        public long Id { get; private set; }

        [ProtoMember(2)]
        public int Count { get; private set; }

        public AddStorageCommand() { }

        public AddStorageCommand(long itemId, int count)
        {
            Id = itemId;
            Count = count;
        }
    }
}
