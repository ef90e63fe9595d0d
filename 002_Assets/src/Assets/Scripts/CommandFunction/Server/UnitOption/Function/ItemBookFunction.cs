/*
 * Replaces the stored item book with the ids that the command carries.
 */
using System.Collections.Generic;

namespace CommandFunction
{
    public class ItemBookFunction : GameCommandFunction<Server.ItemBookCommand>
    {
        protected override void OnExecute(Server.ItemBookCommand command)
        {
            // A new list is made every time, so a null Ids leaves the book empty instead of
            // keeping old entries.
            StaticParams.ItemBook = new List<int>();
            if(command.Ids != null)
            {
                StaticParams.ItemBook.AddRange(command.Ids);
            }
        }
    }
}
