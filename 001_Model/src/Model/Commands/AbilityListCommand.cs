/*
 * Wraps an array of ability views as protobuf field 1; the constructor keeps the caller's array
 * reference without copying it.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class AbilityListCommand : ICommand
    {
        [ProtoMember(1)]
        public AbilityView[] Views { get; private set; }

        public AbilityListCommand(){}

        public AbilityListCommand(AbilityView[] views)
        {
            Views = views;
        }
    }
}
