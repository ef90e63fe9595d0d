/*
 * Serializable command that reports with one boolean whether buying a unit shop item succeeded.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class BuyUnitShopItemResultCommand : ICommand
    {
        [ProtoMember(1)]
        public bool IsSuccess { get; private set; }

        /// <summary>
        /// The default constructor leaves IsSuccess false.
        /// </summary>
        public BuyUnitShopItemResultCommand() { }

        public BuyUnitShopItemResultCommand(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }
}
