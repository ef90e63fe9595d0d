/*
 * Protobuf ICommand carrying one success flag as tag 1. A default-constructed instance holds
 * false.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class LoginResultCommand : ICommand
    {
        [ProtoMember(1)]
        public bool IsSuccess { get; private set; }

        public LoginResultCommand(){}

        public LoginResultCommand(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }
}
