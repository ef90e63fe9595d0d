/*
 * Protobuf ICommand naming an element id, a StatusType and a Status under tags 1 to 3. Each
 * command carries one type and one Status for one element.
 */
using System;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class UpdateStatusCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }

        [ProtoMember(2)]
        public StatusType Type { get; private set; }

        [ProtoMember(3)]
        public Status Status { get; private set; }

        public UpdateStatusCommand() {}
        public UpdateStatusCommand(int elemId, StatusType type, Status status)
        { 
            ElementId = elemId;
            Type = type;
            Status = status;
        }
    }
}
