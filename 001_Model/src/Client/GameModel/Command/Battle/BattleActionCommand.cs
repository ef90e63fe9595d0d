/*
 * Protobuf ICommand naming a target id and a BattleActionType, which are fixed by the constructor.
 * It also holds AbilityId and ItemId, whose public setters let callers fill them after
 * construction and which stay 0 until set.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class BattleActionCommand : ICommand
    {
        [ProtoMember(1)]
        public int TargetId { get; private set; }

        [ProtoMember(2)]
        public BattleActionType BattleActionType { get; private set; }

        [ProtoMember(3)]
        public int AbilityId { get; set; }

        [ProtoMember(4)]
        public long ItemId { get; set; }

        public BattleActionCommand(){}

        public BattleActionCommand(int targetId, BattleActionType battleActionType)
        {
            TargetId = targetId;
            BattleActionType = battleActionType;
        }
    }
}
