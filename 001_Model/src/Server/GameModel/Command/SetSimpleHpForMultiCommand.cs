/*
 * Protobuf ICommand that batches HP updates. Each nested Data entry holds an element id, an HP and
 * a max HP, and all entries travel as one array under tag 1.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class SetSimpleHpForMultiCommand : ICommand
    {
        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)]
            public int ElemId { get; set; }

            [ProtoMember(2)]
            public int Hp { get; set; }

            [ProtoMember(3)]
            public int MaxHp { get; set; }
        }

        [ProtoMember(1)]
        public Data[] DataList { get; private set; }

        public SetSimpleHpForMultiCommand()
        {
        }

        public SetSimpleHpForMultiCommand(List<Data> dataList)
        {
            // ToArray copies the list, so later changes to the list do not reach the command. A
            // null list throws.
            DataList = dataList.ToArray();
        }
    }
}
