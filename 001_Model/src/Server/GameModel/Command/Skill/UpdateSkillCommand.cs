/*
 * Protobuf ICommand pairing one SkillType with one SkillData under tags 1 and 2. Both are set by
 * the two-argument constructor or by deserialization.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class UpdateSkillCommand : ICommand
    {
        [ProtoMember(1)]
        public SkillType SkillType { get; private set; }

        [ProtoMember(2)]
        public SkillData SkillData { get; private set; }

        public UpdateSkillCommand()
        {
        }

        public UpdateSkillCommand(SkillType skillType, SkillData skillData)
        {
            this.SkillType = skillType;
            this.SkillData = skillData;
        }
    }
}
