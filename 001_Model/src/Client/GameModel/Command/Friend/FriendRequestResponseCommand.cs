/*
 * Protobuf ICommand holding a requesting character's long id and an accept flag under tags 1 and
 * 2. A default-constructed instance has id 0 and IsAccept false.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class FriendRequestResponseCommand : ICommand
    {
        [ProtoMember(1)]
        public long RequestCharaId { get; private set; }

        [ProtoMember(2)]
        public bool IsAccept { get; private set; }

        public FriendRequestResponseCommand() { }

        public FriendRequestResponseCommand(long requestCharaId, bool isAccept)
        {
            RequestCharaId = requestCharaId;
            IsAccept = isAccept;
        }
    }
}
