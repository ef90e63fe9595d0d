/*
 * Carries an array of ItemView as protobuf field 1, stored by reference.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class ItemListCommand : ICommand
    {
        [ProtoMember(1)]
        public ItemView[] Views { get; private set; }

        public ItemListCommand() { }

        public ItemListCommand(ItemView[] views) {
            Views = views;
        }
    }
}
