/*
 * Wraps one FieldData object as protobuf field 1, keeping the reference that was passed in.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class CreateFieldCommand : ICommand
    {
        [ProtoMember(1)]
        public FieldData FieldData { get; private set; }

        public CreateFieldCommand() { /* 何もしない */ }

        public CreateFieldCommand(FieldData fieldData) {
            FieldData = fieldData;
        }
    }
}
