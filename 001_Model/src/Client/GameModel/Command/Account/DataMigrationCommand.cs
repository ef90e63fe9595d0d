/*
 * Protobuf ICommand carrying an account id and a password as tags 1 and 2. The empty constructor
 * serves deserialization, and the other constructor fills both values.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class DataMigrationCommand : ICommand
    {
        [ProtoMember(1)]
        public string AccountId { get; private set; }

        [ProtoMember(2)]
        public string Password { get; private set; }

        public DataMigrationCommand() { }
        public DataMigrationCommand(string accountId, string password)
        {
            AccountId = accountId;
            Password = password;
        }

    }
}
