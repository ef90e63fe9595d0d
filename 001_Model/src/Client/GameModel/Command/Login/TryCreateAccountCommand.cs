/*
 * Protobuf ICommand with no members and therefore no payload fields to serialize.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class TryCreateAccountCommand : ICommand
    {

    }
}
