/*
 * Serializable command carrying an element id and an array of buff icon conditions.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class AddBuffCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }
        [ProtoMember(2)]
        public BuffIconType[] Conditions { get; private set; }

        public AddBuffCommand() { }

        public AddBuffCommand(int elementId, BuffIconType[] conditions)
        {
            ElementId = elementId;
            // The caller's array is stored as-is, not copied.
            Conditions = conditions;
        }
    }
}
