/*
 * Turns one unit on the field to the direction the server sends. Elements that are missing or are
 * not units are ignored.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// エレメントの向きを変更するFunction
    /// </summary>
    public class ChangeDirectionFunction : GameCommandFunction<Server.ChangeDirectionCommand>
    {
        protected override void OnExecute(Server.ChangeDirectionCommand command)
        {
            var elem = FieldComp.GetElementById(command.ElementId) as UnitComponent;
            if(elem == null)
            {
                return;
            }

            elem.ChangeDirection(command.Direction);
        }
    }
}
