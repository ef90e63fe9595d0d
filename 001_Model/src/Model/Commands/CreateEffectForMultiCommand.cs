/*
 * Batches several effect entries into one protobuf message as an array, each entry holding an
 * element id, a type and a stop flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class CreateEffectForMultiCommand : ICommand
    {
        /// <summary>
        /// Entry type with public setters; its field numbers start again at 1, apart from the outer
        /// message's numbers.
        /// </summary>
        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)]
            public int ElementId { get; set; }
            [ProtoMember(2)]
            public EffectType Type { get; set; }
            [ProtoMember(3)]
            public bool IsStop { get; set; }
        }
        [ProtoMember(1)]
        public Data[] DataList { get; private set; }

        public CreateEffectForMultiCommand() { }

        public CreateEffectForMultiCommand(List<Data> dataList)
        {
            // ToArray copies the list into a new array, so later changes to the list do not reach
            // the command; a null list throws.
            DataList = dataList.ToArray();
        }
    }
}
