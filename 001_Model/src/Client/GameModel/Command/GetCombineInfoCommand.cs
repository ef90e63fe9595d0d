/*
 * Protobuf ICommand carrying one long id as tag 1. The constructor fills it from its itemId
 * argument.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class GetCombineInfoCommand : ICommand
    {
        [ProtoMember(1)]
        public long Id { get; private set; }

        public GetCombineInfoCommand() { }

        public GetCombineInfoCommand(long itemId) { 
            Id = itemId;
        }
    }
}
