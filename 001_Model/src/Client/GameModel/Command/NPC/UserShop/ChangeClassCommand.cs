/*
 * Protobuf ICommand carrying one PlayerClassType as tag 1, set by the constructor or by
 * deserialization.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class ChangeClassCommand : ICommand
    {
        [ProtoMember(1)]
        public PlayerClassType ClassType { get; private set; }

        public ChangeClassCommand() { }

        public ChangeClassCommand(PlayerClassType classType)
        {
            ClassType = classType;
        }
    }
}
