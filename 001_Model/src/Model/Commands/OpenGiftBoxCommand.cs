/*
 * Serializable command carrying an array of gift views.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenGiftBoxCommand : ICommand
    {
        [ProtoMember(1)]
        public GiftView[] GiftViews { get; private set; }

        public OpenGiftBoxCommand(){}

        public OpenGiftBoxCommand(GiftView[] giftViews)
        {
            // The caller's array is stored as-is, without a copy.
            GiftViews = giftViews;
        }
    }

 
}
