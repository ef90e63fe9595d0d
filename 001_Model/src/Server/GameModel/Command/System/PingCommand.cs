/*
 * Protobuf ICommand with no members, so it has no payload fields to serialize.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class PingCommand : ICommand
    {
    }
}
