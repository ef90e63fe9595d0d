/*
 * Protobuf ICommand carrying one integer id as tag 1, set only by the constructor.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class AcceptQuestCommand : ICommand
    {
        [ProtoMember(1)]
        public int Id { get; private set; }

        public AcceptQuestCommand() { }

        public AcceptQuestCommand(int id)
        {
            Id = id;
        }
    }
}
