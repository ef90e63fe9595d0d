/*
 * Pairs an element id with a SeedStatusType as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class UpdateSeedCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }
        [ProtoMember(2)]
        public SeedStatusType StatusType { get; private set; }

        public UpdateSeedCommand() { }

        /// <summary>
        /// The status parameter fills StatusType; both values are stored without checks.
        /// </summary>
        public UpdateSeedCommand(int elemId, SeedStatusType status)
        {
            ElementId = elemId;
            StatusType = status;
        }
    }
}
