/*
 * Adds field elements from the server's views. Any view whose id is already on the field is
 * skipped, so repeated views do not create duplicates.
 */
using UnityEngine;

namespace CommandFunction
{
    public class AddElementsFunction : GameCommandFunction<Server.AddElementsCommand>
    {
        protected override void OnExecute(Server.AddElementsCommand command)
        {
            foreach(var view in command.Views)
            {
                if(GameStateComp.FieldComp.GetElementById(view.Id) == null)
                {
                    GameStateComp.AddElement(view);
                }
            }
        }
    }
}
