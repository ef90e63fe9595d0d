/*
 * Carries one element id as protobuf field 1; the empty constructor leaves it at 0.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class RemoveElementCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }

        public RemoveElementCommand() { }
        
        public RemoveElementCommand(int elementId)
        {
            ElementId = elementId;
        }
    }
}
