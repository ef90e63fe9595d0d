/*
 * Removes one effect from a unit for each condition in a RemoveBuffIconCommand, turning each
 * condition's name into the EffectType member of the same name.
 */
using System;

namespace CommandFunction
{
    /// <summary>
    /// 状態異常や強化のアイコンを外すFunction.
    /// </summary>
    public class RemoveBuffIconFunction : GameCommandFunction<Server.RemoveBuffIconCommand>
    {
        protected override void OnExecute(Server.RemoveBuffIconCommand command)
        {
            var target = FieldComp.GetElementById(command.ElementId) as UnitComponent;
            // Ids that are not units, and a missing list, are ignored.
            if(target == null || command.Conditions == null)
            {
                return;
            }

            foreach(var condition in command.Conditions)
            {
                // Enum.Parse throws if no EffectType member has that name; a BURN condition needs
                // EffectType.BURN.
                target.RemoveEffect((EffectType)Enum.Parse(typeof(EffectType), condition.ToString()));
            }
        }
    }
}
