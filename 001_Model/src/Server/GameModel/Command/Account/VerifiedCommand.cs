/*
 * Protobuf ICommand carrying a single success flag as tag 1. Default construction leaves it false.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class VerifiedCommand : ICommand
    {
        [ProtoMember(1)]
        public bool IsSuccess { get; private set; }

        public VerifiedCommand() {}

        public VerifiedCommand(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }
}
