/*
 * Pairs an element id with a Direction value as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class ChangeDirectionCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }
        [ProtoMember(2)]
        public Direction Direction { get; private set; }

        /// <summary>
        /// The parameterless constructor lets protobuf-net create the instance before it sets the
        /// private-setter properties.
        /// </summary>
        public ChangeDirectionCommand() { }

        public ChangeDirectionCommand(int elementId, Direction direction)
        {
            ElementId = elementId;
            Direction = direction;
        }
    }
}
