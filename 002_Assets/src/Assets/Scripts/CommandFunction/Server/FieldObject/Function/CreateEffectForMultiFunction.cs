/*
 * Applies a batch of effect changes. For each entry it finds the unit by element id, then removes
 * or creates the effect type that entry names, depending on its stop flag.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// エフェクトを生成する（複数対応）
    /// </summary>
    public class CreateEffectForMultiFunction : GameCommandFunction<Server.CreateEffectForMultiCommand>
    {
        protected override void OnExecute(Server.CreateEffectForMultiCommand command)
        {
            // A null list is a no-op.
            if(command.DataList == null)
            {
                return;
            }

            for(var i=0; i<command.DataList.Length; i++)
            {
                var data = command.DataList[i];

                var target = FieldComp.GetElementById(data.ElementId) as UnitComponent;
                // An entry whose element is gone or is not a unit is skipped, and the loop
                // continues with the next entry.
                if(target == null)
                {
                    continue;
                }

                if(data.IsStop)
                {
                    target.RemoveEffect(data.Type);
                }
                else
                {
                    target.CreateEffect(data.Type);
                }
            }
        }
    }
}
