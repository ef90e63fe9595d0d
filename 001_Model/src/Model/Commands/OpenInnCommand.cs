/*
 * Carries one int price as protobuf field 1, stored without range checks.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenInnCommand : ICommand
    {
        [ProtoMember(1)]
        public int Price { get; private set; }

        public OpenInnCommand() { }

        public OpenInnCommand(int price)
        {
            Price = price;
        }
    }
}
