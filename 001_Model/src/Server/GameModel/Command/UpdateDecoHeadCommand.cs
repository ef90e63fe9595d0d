/*
 * Protobuf ICommand pairing an integer element id with an integer item id under tags 1 and 2, both
 * set by the constructor.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class UpdateDecoHeadCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }

        [ProtoMember(2)]
        public int ItemId { get; private set; }

        public UpdateDecoHeadCommand() { }
        public UpdateDecoHeadCommand(int elemId, int itemId) {
            ElementId = elemId;
            ItemId = itemId;
        }
    }
}
