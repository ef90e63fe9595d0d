/*
 * Protobuf ICommand carrying a map from StatusBonusType to integer amounts as tag 1. The
 * constructor keeps the caller's dictionary without copying it.
 */
using System.Collections.Generic;

using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class StatusBonusListCommand : ICommand
    {
        [ProtoMember(1)]
        public Dictionary<StatusBonusType, int> BonusDict { get; private set; }

        public StatusBonusListCommand()
        {
        }

        public StatusBonusListCommand(Dictionary<StatusBonusType, int> bonusDict)
        {
            BonusDict = bonusDict;
        }
    }
}
