/*
 * Queues a move target for field elements other than the local player's own unit, which moves
 * itself.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// 自身と自身が操作しているCharacter以外が動くFunction
    /// </summary>
    public class MoveFunction : GameCommandFunction<Server.MoveCommand>
    {
        protected override void OnExecute(Server.MoveCommand command)
        {
            // The command is also ignored when no unit is controlled yet. Unlike most handlers
            // here, any field element can be moved, not only units.
            if(UnitController.UnitComp == null || UnitController.UnitComp.ElementId == command.ElementId)
            {
                // 自身はPositionにより移動が完了すると移動を行う為、対象外
                return;
            }

            var elem = FieldComp.GetElementById(command.ElementId);
            if(elem != null)
            {
                elem.AddMovePosition(command.Position);
            }
        }
    }
}
