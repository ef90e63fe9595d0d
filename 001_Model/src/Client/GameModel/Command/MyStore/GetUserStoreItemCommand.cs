/*
 * Protobuf ICommand carrying one UserShopCategory as tag 1. A default-constructed instance holds
 * the enum's zero value.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class GetUserStoreItemCommand : ICommand
    {
        [ProtoMember(1)]
        public UserShopCategory Category{ get; private set; }

        public GetUserStoreItemCommand() { }

        public GetUserStoreItemCommand(UserShopCategory category)
        {
            Category = category;
        }
    }
}
