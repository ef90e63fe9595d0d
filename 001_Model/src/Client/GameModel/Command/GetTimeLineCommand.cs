/*
 * Protobuf ICommand carrying one long character id as tag 1, set only by the constructor.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class GetTimeLineCommand : ICommand
    {
        [ProtoMember(1)]
        public long CharaId { get; private set; }

        public GetTimeLineCommand() { }

        public GetTimeLineCommand(long charaId)
        {
            CharaId = charaId;
        }
    }
}
