/*
 * Carries a request to place a field object of a given type at an integer position, serialized by
 * protobuf-net under member tags 1 and 2.
 */
using System;

using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class SetFieldObjectCommand : ICommand
    {
        [ProtoMember(1)]
        public int Position { get; private set; }

        [ProtoMember(2)]
        public FieldObjectType Type { get; private set; }

        public SetFieldObjectCommand() { }

        public SetFieldObjectCommand(int position, FieldObjectType type)
        {
            Position = position;
            Type = type;
        }
    }
}
