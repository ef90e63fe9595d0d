/*
 * Applies a status update to the bound unit by refreshing the matching status entry's value and
 * maximum; for HP it also copies both into the simple HP fields and starts the HP gauge.
 */
using Server;

namespace CommandFunction
{
    public class UpdateStatusFunction : GameCommandFunction<UpdateStatusCommand>
    {
        protected override void OnExecute(UpdateStatusCommand command)
        {
            // Skips commands that arrive with no bound unit or with a status type the unit lacks,
            // so the indexer below cannot throw.
            if (UnitComp == null || UnitComp.UnitStatus.Status.ContainsKey(command.Type) == false)
            {
                return;
            }

            UnitComp.UnitStatus.Status[command.Type].Initialize(command.Status.Value, command.Status.Max);
            if (command.Type == StatusType.HP)
            {
                UnitComp.SimpleHp = command.Status.Value;
                UnitComp.SimpleMaxHp = command.Status.Max;
                UnitComp.StartUnitHpGauge();
            }
        }
    }
}
