/*
 * Pairs an equip position with a long item id as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class EquipCommand : ICommand
    {
        [ProtoMember(1)]
        public EquipPosition Position { get; private set; }
        [ProtoMember(2)]
        public long ItemId { get; private set; }

        public EquipCommand() { }

        /// <summary>
        /// ItemId is a long, unlike the int element ids used by the other commands.
        /// </summary>
        public EquipCommand(EquipPosition position, long itemId)
        {
            Position = position;
            ItemId = itemId;
        }
    }
}
