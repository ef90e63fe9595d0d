/*
 * Protobuf ICommand that holds either a LoginData, or an account name together with a password,
 * under tags 1 to 3.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class LoginCommand : ICommand
    {
        [ProtoMember(1)]
        public string AccountName { get; private set; }
        [ProtoMember(2)]
        public string Password { get; private set; }
        [ProtoMember(3)]
        public LoginData LoginData { get; private set; }


        public LoginCommand() { }

        /// <summary>
        /// This constructor fills only LoginData, so AccountName and Password stay null.
        /// </summary>
        public LoginCommand(LoginData loginData)
        {
            LoginData = loginData;
        }

        // 非推奨
        public LoginCommand(string accountName, string password)
        {
            AccountName = accountName;
            Password = password;
        }
    }
}
