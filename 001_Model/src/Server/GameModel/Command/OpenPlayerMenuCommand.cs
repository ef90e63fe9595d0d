/*
 * Protobuf ICommand carrying one long character id as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenPlayerMenuCommand : ICommand
    {
        [ProtoMember(1)]
        public long CharaId { get; private set; }
        public OpenPlayerMenuCommand(){}
        public OpenPlayerMenuCommand(long charaId)
        {
            CharaId = charaId;
        }
    }
}
