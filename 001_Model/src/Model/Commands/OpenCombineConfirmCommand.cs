/*
 * Pairs an ItemView with a CombineInfo as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenCombineConfirmCommand : ICommand
    {
        [ProtoMember(1)]
        public ItemView Item { get; private set; }
        [ProtoMember(2)]
        public CombineInfo CombineInfo { get; private set; }

        public OpenCombineConfirmCommand() { }

        /// <summary>
        /// The info parameter fills the CombineInfo property; both references are kept without
        /// copying.
        /// </summary>
        public OpenCombineConfirmCommand(ItemView item, CombineInfo info)
        {
            Item = item;
            CombineInfo = info;
        }
    }
}
