/*
 * Protobuf ICommand whose dictionary of SubStatusType values, sent as tag 1, is filled by chained
 * AddSubStatus calls.
 */
using System.Collections.Generic;

using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class SubStatusCommand : ICommand
    {
        [ProtoMember(1)]
        public Dictionary<SubStatusType, int> SubStatus { get; private set; }

        public SubStatusCommand()
        {
            SubStatus = new Dictionary<SubStatusType, int>();
        }

        public SubStatusCommand AddSubStatus(SubStatusType type, int value)
        {
            // The indexer overwrites an existing entry, so adding the same type twice keeps the
            // last value. Returning this lets calls chain.
            SubStatus[type] = value;
            return this;
        }
    }
}
