/*
 * Protobuf ICommand naming an element id and an array of BuffIconType values under tags 1 and 2.
 * The constructor stores the caller's array without copying it.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class RemoveBuffIconCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }

        [ProtoMember(2)]
        public BuffIconType[] Conditions { get; private set; }

        public RemoveBuffIconCommand() { }

        public RemoveBuffIconCommand(int elementId, BuffIconType[] conditions)
        {
            ElementId = elementId;
            Conditions = conditions;
        }

    }
}
