/*
 * Protobuf ICommand with no members; it has no payload fields to serialize.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class GetFriendRequestCommand : ICommand
    {
    }
}
