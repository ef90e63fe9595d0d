/*
 * Carries two arrays of ShopItemView as protobuf fields 1 and 2.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class ShopListCommand : ICommand
    {
        [ProtoMember(1)]
        public ShopItemView[] ShopItems { get; private set; }
        [ProtoMember(2)]
        public ShopItemView[] SellShopItems { get; private set; }

        public ShopListCommand() { }

        /// <summary>
        /// ToArray copies each list into its own new array, so later list changes do not show; a
        /// null list for either argument throws.
        /// </summary>
        public ShopListCommand(List<ShopItemView> shopItems, List<ShopItemView> sellShopItems)
        {
            ShopItems = shopItems.ToArray();
            SellShopItems = sellShopItems.ToArray();
        }
    }
}
