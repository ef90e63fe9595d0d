// Stand-in for the game server (not the real one): the market (user shop) of both characters' listings.
using System.Linq;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>The market's menu, with how many listings of others are on sale in each category.</summary>
        public void OpenUserShop()
        {
            var counts = World.Listings.Where(l => l.Status == UserShopItemStatus.SALE && l.SellerId != Character.Id)
                .GroupBy(l => World.CategoryOf(l.Item)).ToDictionary(g => g.Key, g => g.Count());
            Send(new Server.OpenUserShopCommand(counts));
        }

        private void GetUserStoreItem(Client.GetUserStoreItemCommand command)
        {
            var views = World.Listings.Where(l => l.Status == UserShopItemStatus.SALE && l.SellerId != Character.Id
                && World.CategoryOf(l.Item) == command.Category).Select(l => l.View()).ToList();
            Send(new Server.OpenUserShopItemCommand(views));
        }

        private void BuyUserShopItem(Client.BuyUserShopItemCommand command)
        {
            var listing = World.Listings.FirstOrDefault(l => l.Id == command.Id && l.Status == UserShopItemStatus.SALE && l.SellerId != Character.Id);
            bool isSuccess = listing != null && Pay(listing.Price);
            if (isSuccess)
            {
                listing.Status = UserShopItemStatus.PAYMENT;
                var item = World.NewItem(listing.Item.TypeId, listing.Item.Count);
                Character.AddItem(item);
                Send(new Server.AddItemCommand(item));
            }
            Send(new Server.BuyUnitShopItemResultCommand(isSuccess));
        }

        private void RegisterUserShopItem(Client.RegisterUserShopItemCommand command)
        {
            var item = Character.Items.FirstOrDefault(i => i.Id == command.Id);
            string message;
            if (item == null || Character.Equips.ContainsValue(item.Id) || command.Count <= 0 || command.Count > item.Count || command.Price <= 0)
            {
                message = "出品できませんでした。";
            }
            else if (World.Listings.Count(l => l.SellerId == Character.Id) >= World.MY_STORE_SIZE)
            {
                message = "これ以上出品できません。";
            }
            else
            {
                var listed = item.Clone();
                listed.Count = command.Count;
                Send(new Server.UpdateItemCommand(Character.RemoveItem(item, command.Count)));
                World.AddListing(Character, listed, command.Price);
                message = listed.Name + "を" + command.Price + "GPで出品しました。";
            }
            Send(new Server.RegisterUserShopResultCommand(message));
        }

        private void GetMyStoreItem()
        {
            var views = World.Listings.Where(l => l.SellerId == Character.Id).Select(l => l.View()).ToList();
            Send(new Server.OpenMyStoreItemCommand(views, World.MY_STORE_SIZE));
        }

        private void UserShopItemCancel(Client.UserShopItemCancelCommand command)
        {
            var listing = World.Listings.FirstOrDefault(l => l.Id == command.Id && l.SellerId == Character.Id && l.Status == UserShopItemStatus.SALE);
            if (listing != null)
            {
                World.Listings.Remove(listing);
                var item = World.NewItem(listing.Item.TypeId, listing.Item.Count);
                Character.AddItem(item);
                Send(new Server.AddItemCommand(item));
            }
        }

        private void UserShopAcceptPrice(Client.UserShopAcceptPriceCommand command)
        {
            var listing = World.Listings.FirstOrDefault(l => l.Id == command.Id && l.SellerId == Character.Id && l.Status == UserShopItemStatus.PAYMENT);
            if (listing != null)
            {
                World.Listings.Remove(listing);
                Earn(listing.Price);
            }
        }
    }
}
