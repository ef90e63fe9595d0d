/*
 * Protobuf ICommand carrying one Direction value as tag 1, set by the constructor or by
 * deserialization.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class ChangeDirectionCommand : ICommand
    {
        [ProtoMember(1)]
        public Direction Direction { get; private set; }
        public ChangeDirectionCommand() { }
        public ChangeDirectionCommand(Direction direction)
        {
            Direction = direction;
        }
    }
}
