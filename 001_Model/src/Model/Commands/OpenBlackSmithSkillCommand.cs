/*
 * Serializable command that sends a dictionary of skill data keyed by skill type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenBlackSmithSkillCommand : ICommand
    {
        [ProtoMember(1)]
        public Dictionary<SkillType, SkillData> Skills { get; private set; }

        public OpenBlackSmithSkillCommand() { }

        public OpenBlackSmithSkillCommand(Dictionary<SkillType, SkillData> skills)
        {
            // The given dictionary is kept by reference, not copied.
            Skills = skills;
        }
    }
}
