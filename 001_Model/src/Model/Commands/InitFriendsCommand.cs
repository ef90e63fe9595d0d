/*
 * Carries an array of FriendData as protobuf field 1; the constructor stores the reference without
 * copying.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class InitFriendsCommand : ICommand
    {
        [ProtoMember(1)]
        public FriendData[] Friends { get; private set; }

        public InitFriendsCommand() { }

        public InitFriendsCommand(FriendData[] friends)
        {
            Friends = friends;
        }
    }
}
