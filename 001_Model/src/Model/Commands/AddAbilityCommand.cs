/*
 * Carries ability views as protobuf field 1; the constructor stores the caller's array reference
 * as is, without copying.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class AddAbilityCommand : ICommand
    {
        [ProtoMember(1)]
        public AbilityView[] Views { get; private set; }

        public AddAbilityCommand() { }

        public AddAbilityCommand(AbilityView[] views)
        {
            Views = views;
        }
    }
}
