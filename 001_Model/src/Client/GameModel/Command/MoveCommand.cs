/*
 * Protobuf ICommand carrying a single integer position as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class MoveCommand : ICommand
    {
        [ProtoMember(1)]
        public int Position { get; private set; }

        public MoveCommand() { }

        public MoveCommand(int position)
        {
            Position = position;
        }
    }
}
