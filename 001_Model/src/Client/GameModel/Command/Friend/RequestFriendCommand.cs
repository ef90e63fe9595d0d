/*
 * Protobuf ICommand carrying a single long character id as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class RequestFriendCommand : ICommand
    {
        [ProtoMember(1)]
        public long CharaId { get; private set; }

        public RequestFriendCommand() { }

        public RequestFriendCommand(long charaId)
        {
            CharaId = charaId;
        }
    }
}
