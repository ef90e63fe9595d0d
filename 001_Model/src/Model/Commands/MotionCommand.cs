/*
 * Pairs an element id with a MotionType as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class MotionCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }
        [ProtoMember(2)]
        public MotionType MotionType { get; private set; }

        public MotionCommand() { }

        /// <summary>
        /// Values are stored as given, with no check that the element exists.
        /// </summary>
        public MotionCommand(int elementId, MotionType motionType)
        {
            ElementId = elementId;
            MotionType = motionType;
        }
    }
}
