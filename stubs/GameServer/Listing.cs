// Stand-in for the game server (not the real one): an item put up at the market.
namespace GameServer
{
    public class Listing
    {
        public long Id { get; set; }

        /// <summary>The id of the character who sells it.</summary>
        public long SellerId { get; set; }

        public ItemView Item { get; set; }

        public int Price { get; set; }

        /// <summary>SALE while on sale, PAYMENT once bought until the seller takes the proceeds.</summary>
        public UserShopItemStatus Status { get; set; }

        public UserShopItemView View()
        {
            return new UserShopItemView { Id = Id, Item = Item, Price = Price, Status = Status };
        }
    }
}
