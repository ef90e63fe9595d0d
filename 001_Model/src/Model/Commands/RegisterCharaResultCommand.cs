/*
 * Carries one success flag as protobuf field 1; the empty constructor leaves it false.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class RegisterCharaResultCommand : ICommand
    {
        [ProtoMember(1)]
        public bool IsSuccess { get; private set; }

        public RegisterCharaResultCommand() { }

        public RegisterCharaResultCommand(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }
}
