/*
 * Replaces the local unit's ability list with a new list holding the server's views. A null array
 * gives an empty list, not null.
 */
using System.Collections.Generic;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// アビリティを追加するFunction
    /// </summary>
    public class AbilityListFunction : GameCommandFunction<AbilityListCommand>
    {
        protected override void OnExecute(AbilityListCommand command)
        {
            UnitComp.Abilities = new List<AbilityView>();
            if(command.Views != null)
                UnitComp.Abilities.AddRange(command.Views);
        }
    }
}
