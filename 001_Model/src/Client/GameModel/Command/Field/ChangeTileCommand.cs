/*
 * Protobuf ICommand naming a field position, a FieldData layer and an index as tags 1 to 3.
 */
using System;

using ProtoBuf;

namespace Client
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

        public ChangeTileCommand() { }

        /// <summary>
        /// The arguments come in the order position, layer, index, which differs from the tag
        /// order, where Index is 2 and Layer is 3.
        /// </summary>
        public ChangeTileCommand(int position, FieldData.Layer layer, int index)
        {
            Position = position;
            Index = index;
            Layer = layer;
        }
    }
}
