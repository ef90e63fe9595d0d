/*
 * Protobuf ICommand carrying a single message string as tag 1, set by the constructor or by
 * deserialization.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class RegisterUserShopResultCommand : ICommand
    {
        [ProtoMember(1)]
        public string Message { get; private set; }

        public RegisterUserShopResultCommand() { }
        public RegisterUserShopResultCommand(string message)
        {
            Message = message;
        }
    }
}
