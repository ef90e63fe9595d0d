/*
 * Pairs an element id with an int position as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class MoveCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }
        [ProtoMember(2)]
        public int Position { get; private set; }

        public MoveCommand() { }

        /// <summary>
        /// The position is a single int, not coordinates, as in the tile commands.
        /// </summary>
        public MoveCommand(int elemId, int position)
        {
            ElementId = elemId;
            Position = position;
        }
    }
}
