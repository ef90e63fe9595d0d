/*
 * Carries element ids and a force-end flag as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class BattleEndCommand : ICommand
    {
        [ProtoMember(1)]
        public int[] ElementIds { get; private set; }
        [ProtoMember(2)]
        public bool IsForceEnd { get; set; }

        public BattleEndCommand() { }
        
        public BattleEndCommand(int[] elementIds)
        {
            // A null id array is replaced by an empty one, so ElementIds is never null right after
            // this constructor runs.
            if (elementIds == null)
            {
                elementIds = new int[0];
            }
            ElementIds = elementIds;
        }
    }
}
