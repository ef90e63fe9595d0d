/*
 * Protobuf ICommand carrying a single integer ability id as tag 1, set only through the
 * constructor or by deserialization.
 */
using ProtoBuf;
using Server;

namespace Client
{
    [ProtoContract]
    public class UpAbilityLevelCommand : ICommand
    {
        [ProtoMember(1)]
        public int AbilityId { get; private set; }

        public UpAbilityLevelCommand(){}

        public UpAbilityLevelCommand(int abilityId)
        {
            AbilityId = abilityId;
        }
    }
}
