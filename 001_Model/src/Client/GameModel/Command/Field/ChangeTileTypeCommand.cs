/*
 * Protobuf ICommand pairing a field position with a FieldData.TileType under tags 1 and 2. Both
 * are fixed by the constructor or by deserialization.
 */
using System;

using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class ChangeTileTypeCommand : ICommand
    {
        [ProtoMember(1)]
        public int Position { get; private set; }

        [ProtoMember(2)]
        public FieldData.TileType Type { get; private set; }

        public ChangeTileTypeCommand() { }

        public ChangeTileTypeCommand(int position, FieldData.TileType type)
        {
            Position = position;
            Type = type;
        }
    }
}
