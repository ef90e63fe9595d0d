/*
 * Carries a layer, a position and an index for one tile as protobuf fields.
 */
using System;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class ChangeTileCommand : ICommand
    {
        [ProtoMember(1)]
        public int Position { get; private set; }
        [ProtoMember(2)]
        public int Index { get; private set; }
        [ProtoMember(3)]
        public FieldData.Layer Layer { get; private set; }

        public ChangeTileCommand() { /* 何もしない */ }

        /// <summary>
        /// Parameter order (layer, position, index) differs from tag order (position 1, index 2,
        /// layer 3), and the two ints have the same type, so a call with them swapped still
        /// compiles.
        /// </summary>
        public ChangeTileCommand(FieldData.Layer layer, int position, int index)
        {
            Layer = layer;
            Position = position;
            Index = index;
        }
    }
}
