/*
 * Protobuf ICommand pairing an integer element id with a PlayerClassType under tags 1 and 2. It is
 * separate from the Client command of the same name.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class ChangeClassCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }

        [ProtoMember(2)]
        public PlayerClassType ClassType { get; private set; }

        public ChangeClassCommand(){}
        public ChangeClassCommand(int elemId, PlayerClassType classType)
        {
            ElementId = elemId;
            ClassType = classType;
        }
    }
}
