/*
 * Pairs a unit id with a BattleTeamType as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class RemoveBattleMemberCommand : ICommand
    {
        [ProtoMember(1)]
        public int UnitId { get; private set; }
        [ProtoMember(2)]
        public BattleTeamType TeamType { get; private set; }

        public RemoveBattleMemberCommand() { }

        /// <summary>
        /// Both values are stored as given; the team type is not checked against the id.
        /// </summary>
        public RemoveBattleMemberCommand(int unitId, BattleTeamType teamType)
        {
            UnitId = unitId;
            TeamType = teamType;
        }
    }
}
