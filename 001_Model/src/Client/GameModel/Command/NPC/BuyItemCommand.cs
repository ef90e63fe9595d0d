/*
 * Carries a request to buy a count of items of one type id; protobuf-net writes both members under
 * their tags and fills the private setters on reading.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class BuyItemCommand : ICommand
    {
        /// <summary>
        /// アイテムのプレフィックス
        /// </summary>
        [ProtoMember(1)]
        public int TypeId { get; private set; }

        /// <summary>
        /// 購入数
        /// </summary>
        [ProtoMember(2)]
        public int Count { get; private set; }

        public BuyItemCommand() { }

        public BuyItemCommand(int itemTypeId, int count)
        {
            TypeId = itemTypeId;
            Count = count;
        }
    }
}
