/*
 * Protobuf ICommand with no members, so it has no payload fields to serialize.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class LogoutCommand : ICommand
    {
    }
}
