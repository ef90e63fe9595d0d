/*
 * Batches several damage entries into one protobuf message; each Data entry has the same four
 * fields as DamageCommand, with public setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class DamageForMultiCommand : ICommand
    {
        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)]
            public int ElementId { get; set; }
            [ProtoMember(2)]
            public int Value { get; set; }
            [ProtoMember(3)]
            public DamageType Type { get; set; }
            [ProtoMember(4)]
            public bool IsCritical { get; set; }
        }
        [ProtoMember(1)]
        public Data[] DataList { get; private set; }

        public DamageForMultiCommand() { }

        public DamageForMultiCommand(List<Data> dataList)
        {
            // ToArray copies the list into a new array: an empty list gives a zero-length array,
            // and a null list throws.
            DataList = dataList.ToArray();
        }
    }
}
