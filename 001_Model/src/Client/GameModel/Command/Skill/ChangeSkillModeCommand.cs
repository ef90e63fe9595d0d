/*
 * Protobuf ICommand pairing a SkillType with a SkillMode under tags 1 and 2. Both are set only
 * through the two-argument constructor or by deserialization.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class ChangeSkillModeCommand : ICommand
    {
        [ProtoMember(1)]
        public SkillType SkillType { get; private set; }

        [ProtoMember(2)]
        public SkillMode SkillMode { get; private set; }

        public ChangeSkillModeCommand()
        {
        }

        public ChangeSkillModeCommand(SkillType skillType, SkillMode skillMode)
        {
            this.SkillType = skillType;
            this.SkillMode = skillMode;
        }
    }
}
