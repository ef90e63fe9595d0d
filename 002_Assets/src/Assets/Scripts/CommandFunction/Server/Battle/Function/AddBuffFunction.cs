/*
 * Adds one effect to a unit for each condition in an AddBuffCommand, turning each condition's name
 * into the EffectType member of the same name.
 */
using System;

namespace CommandFunction
{
    /// <summary>
    /// 状態異常や強化のアイコンを付けるFunction. ユニットにループするエフェクトとして出します.
    /// </summary>
    public class AddBuffFunction : GameCommandFunction<Server.AddBuffCommand>
    {
        protected override void OnExecute(Server.AddBuffCommand command)
        {
            var target = FieldComp.GetElementById(command.ElementId) as UnitComponent;
            // Ids that are not units, and a missing list, are ignored.
            if(target == null || command.Conditions == null)
            {
                return;
            }

            foreach(var condition in command.Conditions)
            {
                // Enum.Parse throws if no EffectType member has that name; a POISON condition
                // needs EffectType.POISON.
                target.CreateEffect((EffectType)Enum.Parse(typeof(EffectType), condition.ToString()));
            }
        }
    }
}
