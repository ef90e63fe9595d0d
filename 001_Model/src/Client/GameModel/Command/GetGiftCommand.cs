/*
 * Protobuf ICommand carrying a single long gift id as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class GetGiftCommand : ICommand
    {
        [ProtoMember(1)]
        public long GiftId { get; private set; }

        public GetGiftCommand() { }

        public GetGiftCommand(long giftId)
        {
            GiftId = giftId;
        }
    }
}
