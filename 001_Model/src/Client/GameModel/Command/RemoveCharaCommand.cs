/*
 * Protobuf ICommand carrying one long id as tag 1, filled from the charaId argument.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class RemoveCharaCommand : ICommand
    {
        [ProtoMember(1)]
        public long Id { get; private set; }
        public RemoveCharaCommand() { }

        public RemoveCharaCommand(long charaId) {
            Id = charaId;
        }

    }
}
