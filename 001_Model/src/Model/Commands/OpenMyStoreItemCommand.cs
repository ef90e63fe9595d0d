/*
 * Carries shop item views and an int size as protobuf fields 1 and 2.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenMyStoreItemCommand : ICommand
    {

        [ProtoMember(1)]
        public UserShopItemView[] Views { get; private set; }
        [ProtoMember(2)]
        public int MystoreSize { get; private set; }

        public OpenMyStoreItemCommand() { }

        /// <summary>
        /// ToArray copies views into a new array, so a null list throws; mystoreSize is stored
        /// unchecked.
        /// </summary>
        public OpenMyStoreItemCommand(List<UserShopItemView> views, int mystoreSize)
        {
            Views = views.ToArray();
            MystoreSize = mystoreSize;
        }
    }
}
