/*
 * Pairs an element id with an on/off flag as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class FishingCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }
        [ProtoMember(2)]
        public bool IsOn { get; private set; }

        public FishingCommand() { /* 何もしない */ }

        /// <summary>
        /// Both values are stored as given, without checks.
        /// </summary>
        public FishingCommand(int elemId, bool isOn)
        {
            ElementId = elemId;
            IsOn = isOn;
        }
    }
}
