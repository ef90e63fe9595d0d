/*
 * Tells the game state which field element the local player now controls, identified by element
 * id.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// フィールドが操作するエレメントを変更するFunction
    /// </summary>
    public class SetControlElementFunction : GameCommandFunction<Server.SetControlElementCommand>
    {
        protected override void OnExecute(Server.SetControlElementCommand command)
        {
            GameStateComp.SetController(command.ElementId);
        }
    }
}
