/*
 * Protobuf ICommand carrying one long character id as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class RemoveFriendCommand : ICommand
    {
        [ProtoMember(1)]
        public long CharaId { get; private set; }

        public RemoveFriendCommand() { }

        public RemoveFriendCommand(long charaId)
        {
            CharaId = charaId;
        }
    }
}
