/*
 * Sets the field object of the given type at one position, through the field component.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// フィールドを設定するFunction
    /// </summary>
    public class SetFieldObjectFunction : GameCommandFunction<Server.SetFieldObjectCommand>
    {
        protected override void OnExecute(Server.SetFieldObjectCommand command)
        {
            GameStateComp.FieldComp.SetFieldObject(command.Position, command.Type);
        }
    }
}
