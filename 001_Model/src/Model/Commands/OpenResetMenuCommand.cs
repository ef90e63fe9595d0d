/*
 * Carries a count and a price as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenResetMenuCommand : ICommand
    {
        [ProtoMember(1)]
        public int Count { get; private set; }
        [ProtoMember(2)]
        public int Price { get; private set; }

        public OpenResetMenuCommand() { }

        /// <summary>
        /// Both ints are stored without range checks, and the argument order matches the tag order.
        /// </summary>
        public OpenResetMenuCommand(int count, int price)
        {
            Count = count;
            Price = price;
        }
    }
}
