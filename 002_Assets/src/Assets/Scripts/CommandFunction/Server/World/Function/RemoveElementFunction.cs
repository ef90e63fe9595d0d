/*
 * Destroys the element with the given id if it is on the field. An unknown id is ignored, so
 * repeating a removal has no effect.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// フィールドからエレメントを削除するFunction
    /// </summary>
    public class RemoveElementFunction : GameCommandFunction<Server.RemoveElementCommand>
    {
        protected override void OnExecute(Server.RemoveElementCommand command)
        {
            var elem = FieldComp.GetElementById(command.ElementId);
            if(elem != null)
            {
                elem.Destroy();
            }
        }
    }
}
