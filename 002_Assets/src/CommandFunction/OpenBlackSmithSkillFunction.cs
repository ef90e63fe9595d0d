/*
 * Builds a read-only list window of blacksmith skills. For each entry in a fixed skill list, it
 * looks up the player's value in the command's Skills map and shows a name and value pair. Skills
 * absent from the map, or a null map, show 0. Selecting a row does nothing.
 */
using UnityEngine;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// スキルを開く機能
    /// </summary>
    public class OpenBlackSmithSkillFunction : GameCommandFunction<OpenBlackSmithSkillCommand>
    {
        /// <summary>
        /// スキルを開くときに見えるスキルリスト
        /// </summary>
        private static readonly SkillType[] BLACKSMITH_SKILLS = new SkillType[]
        {
            SkillType.FISHING_POLE,
            SkillType.MINING_PICK,
            SkillType.TANOSHIKI_TSURIZAO,
            SkillType.TANOSHIKI_TSURIBA,
            SkillType.TANOSHIKI_TSRIKAMA,
            SkillType.KURAKURA_IRON_HAIN,
            SkillType.RYOKU_HAIN,
            SkillType.KOTETSU_HAIN,
            SkillType.NIHON_TAMAHAGANE_HAIN,
            SkillType.GAMAN_HAMMER,
            SkillType.SEIN_HAMAMER,
            SkillType.TAMAHAGANE_HAMMER,
            SkillType.SEIRAN_HAMMER,
            SkillType.HIHIIRO_KANE_HAIN
        };

        /// <summary>
        /// スキルを開く機能が実行された時の挙動
        /// </summary>
        /// <param name="command">鍛冶屋スキルを開くコマンド</param>
        protected override void OnExecute(OpenBlackSmithSkillCommand command)
        {
            var window = new StackWindowGroup();

            var list = new ListWindow("鍛冶屋スキル一覧", 200, 350, 16);

            // Rows follow the array order, not the map's order, and every array entry gets a row
            // even when there is no data for it.
            foreach (var type in BLACKSMITH_SKILLS)
            {
                SkillData data = null;

                if (command.Skills != null)
                {
                    // TryGetValue leaves data null for a missing key, which the next line turns
                    // into 0; for example, MINING_PICK missing from Skills shows "0".
                    command.Skills.TryGetValue(type, out data);
                }

                int value = (data != null) ? data.Value : 0;
                list.Add(new SelectPairUIElement(
                    ConversionTypeUtils.SkillToString(type),
                    value.ToString(),
                    (elem) =>
                    {
                        // 特になし
                    }));
            }

            window.Add(list);
            UIFactory.Instance.Create(window);
        }
    }
}
