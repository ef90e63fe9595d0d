/*
 * Maps each UserShopCategory to an int count as protobuf field 1; protobuf-net writes a dictionary
 * as repeated key-value entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenUserShopCommand : ICommand
    {
        [ProtoMember(1)]
        public Dictionary<UserShopCategory, int> ShopItemCountDict { get; private set; }

        public OpenUserShopCommand() { }

        /// <summary>
        /// The dictionary is kept by reference, so later changes the caller makes to it show in the
        /// command.
        /// </summary>
        public OpenUserShopCommand(Dictionary<UserShopCategory, int> shopItemCountDict)
        {
            ShopItemCountDict = shopItemCountDict;
        }
    }
}
