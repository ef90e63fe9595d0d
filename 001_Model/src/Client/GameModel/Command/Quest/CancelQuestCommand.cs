/*
 * Protobuf ICommand carrying a single integer id as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class CancelQuestCommand : ICommand
    {
        [ProtoMember(1)]
        public int Id { get; private set; }

        public CancelQuestCommand() { }

        public CancelQuestCommand(int id){
            Id = id;
        }
    }
}
