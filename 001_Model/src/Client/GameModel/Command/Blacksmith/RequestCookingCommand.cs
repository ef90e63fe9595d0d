/*
 * Protobuf ICommand whose only field, an item id, is assigned after construction.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class RequestCookingCommand : ICommand
    {
        [ProtoMember(1)]
        public int ItemId { get; set; }

        public RequestCookingCommand() { }
    }
}
