/*
 * A command with no members, so protobuf-net writes it as an empty message.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class ResetStatusBonusCommand : ICommand
    {
    }
}
