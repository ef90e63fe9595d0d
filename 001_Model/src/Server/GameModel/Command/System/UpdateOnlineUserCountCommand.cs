/*
 * Protobuf ICommand carrying one integer count as tag 1. The constructor stores it exactly as
 * given.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class UpdateOnlineUserCountCommand : ICommand
    {
        [ProtoMember(1)]
        public int Count { get; private set; }
        public UpdateOnlineUserCountCommand() {}
    
        public UpdateOnlineUserCountCommand(int count){
            Count = count;
        }
    
    }
}
