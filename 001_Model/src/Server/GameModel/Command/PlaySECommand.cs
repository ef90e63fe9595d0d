/*
 * Protobuf ICommand carrying one Sound.SE value as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class PlaySECommand : ICommand
    {
        [ProtoMember(1)]
        public Sound.SE SE { get; private set; }
        public PlaySECommand(){}
        public PlaySECommand(Sound.SE se)
        {
            SE = se;
        }
    }
}
