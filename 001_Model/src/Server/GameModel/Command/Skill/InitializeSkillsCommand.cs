/*
 * Protobuf ICommand carrying a map from SkillType to SkillData as tag 1. The constructor stores
 * the caller's dictionary without copying it.
 */
using System.Collections.Generic;

using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class InitializeSkillsCommand : ICommand
    {
        [ProtoMember(1)]
        public Dictionary<SkillType, SkillData> Skills { get; private set; }

        public InitializeSkillsCommand()
        {
        }

        public InitializeSkillsCommand(Dictionary<SkillType, SkillData> skills)
        {
            Skills = skills;
        }
    }
}
