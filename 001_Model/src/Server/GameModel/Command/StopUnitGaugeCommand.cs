/*
 * Protobuf ICommand carrying only an integer owner id as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class StopUnitGaugeCommand : ICommand
    {
        [ProtoMember(1)]
        public int OwnerId { get; private set; }

        public StopUnitGaugeCommand() { }

        public StopUnitGaugeCommand(int ownerId)
        {
            OwnerId = ownerId;
        }
    }
}
