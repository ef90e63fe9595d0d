/*
 * Carries one on/off flag as protobuf field 1; the empty constructor leaves it false.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class FeedCommand : ICommand
    {
        [ProtoMember(1)]
        public bool IsOn { get; private set; }

        public FeedCommand() { }

        public FeedCommand(bool isOn)
        {
            IsOn = isOn;
        }
    }
}
