/*
 * Protobuf ICommand carrying one WaitResultType as tag 1. Default construction leaves the enum's
 * zero value.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class WaitResultCommand : ICommand
    {
        [ProtoMember(1)]
        public WaitResultType WaitResultType{ get; private set; }

        public WaitResultCommand(){
        }

        public WaitResultCommand(WaitResultType type)
        {
            this.WaitResultType = type;
        }
    }
}
