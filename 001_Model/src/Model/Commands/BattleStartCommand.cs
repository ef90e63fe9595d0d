/*
 * Carries an owner id, a target id and a look-at flag as protobuf fields 1 to 3.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class BattleStartCommand : ICommand
    {
        [ProtoMember(1)]
        public int OwnerId { get; private set; }
        [ProtoMember(2)]
        public int TargetId { get; private set; }
        [ProtoMember(3)]
        public bool LookAtTarget { get; private set; }

        public BattleStartCommand() { }

        /// <summary>
        /// isLookAt defaults to false, so a two-argument call such as (3, 7) gives owner 3, target
        /// 7 and LookAtTarget false.
        /// </summary>
        public BattleStartCommand(int ownerId, int targetId, bool isLookAt = false)
        {
            OwnerId = ownerId;
            TargetId = targetId;
            LookAtTarget = isLookAt;
        }
    }
}
