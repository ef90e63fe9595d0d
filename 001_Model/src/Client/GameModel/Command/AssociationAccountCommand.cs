/*
 * Protobuf ICommand holding an account id, a password and a LoginData under tags 1 to 3. The
 * setters are private, so values come only from the three-argument constructor or from
 * deserialization.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class AssociationAccountCommand : ICommand
    {
        [ProtoMember(1)]
        public string AccountId { get; private set; }

        [ProtoMember(2)]
        public string Password { get; private set; }

        [ProtoMember(3)]
        public LoginData LoginData { get; private set; }

        public AssociationAccountCommand() { }

        public AssociationAccountCommand(string accountId, string password, LoginData loginData)
        {
            AccountId = accountId;
            Password = password;
            LoginData = loginData;
        }
    }
}
