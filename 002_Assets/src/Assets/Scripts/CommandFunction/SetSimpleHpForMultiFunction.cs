/*
 * Applies a batch of HP updates to units on the field. Each entry is matched to a field element by
 * id, and each unit found gets new HP values, a shown HP gauge and a synced status view.
 */
namespace CommandFunction
{
    using Server;
    using UI;

    /// <summary>
    /// HPの情報を複数セットする処理.
    /// </summary>
    public class SetSimpleHpForMultiFunction : GameCommandFunction<SetSimpleHpForMultiCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(SetSimpleHpForMultiCommand command)
        {
            // A null list means there is nothing to apply.
            if (command.DataList != null)
            {
                for (int i = 0; i < command.DataList.Length; i++)
                {
                    SetSimpleHpForMultiCommand.Data data = command.DataList[i];

                    var elem = this.FieldComp.GetElementById(data.ElemId);
                    // An entry whose id matches no element, or matches an element that is not a
                    // unit, is skipped without stopping the rest of the batch.
                    if (elem == null)
                    {
                        continue;
                    }

                    var unit = elem as UnitComponent;
                    if (unit == null)
                    {
                        continue;
                    }

                    unit.SimpleHp = data.Hp;
                    unit.SimpleMaxHp = data.MaxHp;

                    //もし存在してければHPバーを表示する.
                    unit.StartUnitHpGauge();

                    // The status view is created on first use so that Sync always has a target.
                    if (unit.UnitStatus == null)
                    {
                        unit.UnitStatus = new UnitStatusView();
                    }
                    unit.UnitStatus.Sync(data);
                }
            }
        }
    }
}
