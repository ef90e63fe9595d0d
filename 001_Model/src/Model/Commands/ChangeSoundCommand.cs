/*
 * Carries one Sound.BGM value as protobuf field 1; the empty constructor leaves it at its default
 * value.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class ChangeSoundCommand : ICommand
    {
        [ProtoMember(1)]
        public Sound.BGM BGM { get; private set; }

        public ChangeSoundCommand() { /* 何もしない */ }

        public ChangeSoundCommand(Sound.BGM bgm)
        {
            BGM = bgm;
        }
    }
}
