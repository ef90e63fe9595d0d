/*
 * Stores the server's full skill table in the static parameters, then ends the all-skills loading
 * step in either branch.
 */
namespace CommandFunction
{
    using System.Collections.Generic;
    using Server;
    using UI;
    using Sound;

    /// <summary>
    /// 全スキルデータの初期化.
    /// </summary>
    public class InitializeSkillsFunction : GameCommandFunction<InitializeSkillsCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(InitializeSkillsCommand command)
        {
            // A null table becomes an empty dictionary, so readers get an empty table rather than
            // null.
            if (command.Skills == null)
            {
                StaticParams.Skills = new Dictionary<SkillType, SkillData>();
            }
            else
            {
                StaticParams.Skills = command.Skills;
            }

            LoadingComponent.Instance.EndLoad(LoadType.GET_ALL_SKILL);
        }
    }
}
