/*
 * Protobuf ICommand carrying one long id as tag 1. The constructor fills it from its charaId
 * argument.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class GameStartCommand : ICommand
    {
        [ProtoMember(1)]
        public long Id { get; private set; }

        public GameStartCommand() { }

        public GameStartCommand(long charaId) { 
            Id = charaId;
        }
    }
}
