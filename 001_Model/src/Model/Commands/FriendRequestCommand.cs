/*
 * Carries an array of FriendRequestData as protobuf field 1, keeping the caller's array reference
 * without copying.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class FriendRequestCommand : ICommand
    {
        [ProtoMember(1)]
        public FriendRequestData[] Requests { get; private set; }

        public FriendRequestCommand() { }

        public FriendRequestCommand(FriendRequestData[] requests)
        {
            Requests = requests;
        }
    }
}
