/*
 * Protobuf ICommand holding an integer element id and an integer item id as tags 1 and 2, both
 * fixed by the constructor.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class UpdateHeadCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }

        [ProtoMember(2)]
        public int ItemId { get; private set; }

        public UpdateHeadCommand() { }
        public UpdateHeadCommand(int elemId, int itemId)
        {
            ElementId = elemId;
            ItemId = itemId;
        }
    }
}
