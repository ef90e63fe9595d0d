/*
 * Carries a request to buy one user shop entry, identified only by its long id.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class BuyUserShopItemCommand : ICommand
    {
        [ProtoMember(1)]
        public long Id { get; private set; }

        public BuyUserShopItemCommand() { }

        public BuyUserShopItemCommand(long id)
        {
            Id = id;
        }
    }
}
