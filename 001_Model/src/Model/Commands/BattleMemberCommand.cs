/*
 * Carries two id arrays as protobuf fields 1 and 2, kept by reference without copying.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class BattleMemberCommand : ICommand
    {
        [ProtoMember(1)]
        public int[] PlayerIds { get; private set; }
        [ProtoMember(2)]
        public int[] EnemyIds { get; private set; }

        public BattleMemberCommand() { }

        /// <summary>
        /// Neither array is checked, so null values pass through unchanged.
        /// </summary>
        public BattleMemberCommand(int[] playerIds, int[] enemyIds)
        {
            PlayerIds = playerIds;
            EnemyIds = enemyIds;
        }
    }
}
