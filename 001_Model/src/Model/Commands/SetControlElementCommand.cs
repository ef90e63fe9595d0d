/*
 * Carries one element id as protobuf field 1; the id is stored without checking that the element
 * exists.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class SetControlElementCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }

        public SetControlElementCommand() { /*　何もしない　*/ }

        public SetControlElementCommand(int elementId)
        {
            ElementId = elementId;
        }
    }
}
