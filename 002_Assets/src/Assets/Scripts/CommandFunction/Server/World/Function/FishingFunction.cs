/*
 * Starts or stops fishing for one unit, according to IsOn. Ids that do not resolve to a unit are
 * ignored.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// 釣りをするFunction
    /// </summary>
    public class FishingFunction : GameCommandFunction<Server.FishingCommand>
    {
        protected override void OnExecute(Server.FishingCommand command)
        {
            var unit = FieldComp.GetElementById(command.ElementId) as UnitComponent;
            if(unit != null)
            {
                unit.Fishing(command.IsOn);
            }
        }
    }
}
