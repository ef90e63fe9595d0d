/*
 * Replaces the player unit's bonus dictionary with the one from the server as a whole, rather than
 * merging entries.
 */
namespace CommandFunction
{
    using Server;

    /// <summary>
    /// 内部ステータス値の取得.
    /// </summary>
    public class StatusBonusListFunction : GameCommandFunction<StatusBonusListCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(StatusBonusListCommand command)
        {
            this.UnitComp.BonusDict = command.BonusDict;
        }
    }
}
