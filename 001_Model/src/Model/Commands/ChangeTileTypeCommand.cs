/*
 * Pairs an int position with a FieldData.TileType as protobuf fields 1 and 2.
 */
using System;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class ChangeTileTypeCommand : ICommand
    {
        [ProtoMember(1)]
        public int Position { get; private set; }
        [ProtoMember(2)]
        public FieldData.TileType Type { get; private set; }

        public ChangeTileTypeCommand() { /* 何もしない */ }

        /// <summary>
        /// Both values are stored without range checks; the empty constructor leaves the position
        /// at 0.
        /// </summary>
        public ChangeTileTypeCommand(int position, FieldData.TileType type)
        {
            Position = position;
            Type = type;
        }
    }
}
