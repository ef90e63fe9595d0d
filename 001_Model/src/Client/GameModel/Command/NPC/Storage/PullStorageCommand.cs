/*
 * Protobuf ICommand pairing a long item id with an integer count under tags 1 and 2. Both values
 * are stored exactly as given.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class PullStorageCommand : ICommand
    {
        [ProtoMember(1)]
        public long Id { get; private set; }

        [ProtoMember(2)]
        public int Count { get; private set; }

        public PullStorageCommand() { }

        public PullStorageCommand(long itemId, int count)
        {
            Id = itemId;
            Count = count;
        }
    }
}
