/*
 * Starts or stops one effect on a single unit found by element id. IsStop true removes the named
 * effect type and false creates it; unknown or non-unit elements are ignored.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// エフェクトを生成する
    /// </summary>
    public class CreateEffectFunction : GameCommandFunction<Server.CreateEffectCommand>
    {
        protected override void OnExecute(Server.CreateEffectCommand command)
        {
            var target = FieldComp.GetElementById(command.ElementId) as UnitComponent;
            if(target == null)
            {
                return;
            }

            if(command.IsStop)
            {
                target.RemoveEffect(command.Type);
            }
            else
            {
                target.CreateEffect(command.Type);
            }
        }
    }
}
