/*
 * Updates a field unit's simple HP and max HP from the server, shows its HP gauge and syncs its
 * status view; unknown ids and non-unit elements are ignored.
 */
namespace CommandFunction
{
    using Server;
    using UI;

    /// <summary>
    /// HPの情報をセットする処理.
    /// </summary>
    public class SetSimpleHpFunction : GameCommandFunction<SetSimpleHpCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(SetSimpleHpCommand command)
        {
            var elem = this.FieldComp.GetElementById(command.ElementId);
            if (elem == null)
            {
                return;
            }

            var unit = elem as UnitComponent;
            if (unit == null)
            {
                return;
            }

            unit.SimpleHp = command.Hp;
            unit.SimpleMaxHp = command.MaxHp;

            //もし存在してければHPバーを表示する.
            unit.StartUnitHpGauge();

            // A unit with no status view gets an empty one first, so Sync always has a target.
            if (unit.UnitStatus == null)
            {
                unit.UnitStatus = new UnitStatusView();
            }
            unit.UnitStatus.Sync(command);
        }
    }
}
