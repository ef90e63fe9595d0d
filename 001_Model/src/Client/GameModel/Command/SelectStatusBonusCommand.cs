/*
 * Protobuf ICommand carrying a map from StatusBonusType to integer amounts as tag 1. The
 * constructor stores the caller's dictionary without copying it.
 */
using System.Collections.Generic;

using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class SelectStatusBonusCommand : ICommand
    {
        [ProtoMember(1)]
        public Dictionary<StatusBonusType, int> BonusDict { get; private set; }

        public SelectStatusBonusCommand() { }

        public SelectStatusBonusCommand(Dictionary<StatusBonusType, int> bonusDict)
        {
            BonusDict = bonusDict;
        }
    }
}
