/*
 * Carries an array of shop item views as protobuf field 1.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenUserShopItemCommand : ICommand
    {
        [ProtoMember(1)]
        public UserShopItemView[] Views { get; private set; }


        public OpenUserShopItemCommand() { }

        /// <summary>
        /// ToArray copies the list, so a null list throws and later list changes do not show in the
        /// command.
        /// </summary>
        public OpenUserShopItemCommand(List<UserShopItemView> views)
        {
            Views = views.ToArray();
        }
    }
}
