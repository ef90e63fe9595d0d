/*
 * Plays a motion on a unit found by element id.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// モーションを設定するFunction
    /// </summary>
    public class MotionFunction : GameCommandFunction<Server.MotionCommand>
    {
        protected override void OnExecute(Server.MotionCommand command)
        {
            var elem = FieldComp.GetElementById(command.ElementId) as UnitComponent;
            if(elem == null)
            {
                return;
            }

            // Only ATTACK is handled. Any other motion type, like a missing or non-unit element,
            // does nothing.
            switch(command.MotionType)
            {
                case MotionType.ATTACK:
                {
                    elem.Attack();
                    break;
                }
            }
        }
    }
}
