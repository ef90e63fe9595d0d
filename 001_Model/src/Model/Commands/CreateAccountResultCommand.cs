/*
 * Pairs a success flag with a LoginData object as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class CreateAccountResultCommand : ICommand
    {
        [ProtoMember(1)]
        public bool IsSuccess { get; private set; }
        [ProtoMember(2)]
        public LoginData LoginData { get; private set; }

        public CreateAccountResultCommand() { }

        /// <summary>
        /// loginData is stored by reference without checks, so it can be null whether isSuccess is
        /// true or false.
        /// </summary>
        public CreateAccountResultCommand(bool isSuccess, LoginData loginData)
        {
            IsSuccess = isSuccess;
            LoginData = loginData;
        }
    }

}
