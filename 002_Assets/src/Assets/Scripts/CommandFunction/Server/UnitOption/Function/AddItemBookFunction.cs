/*
 * Adds the given id to the shared item-book collection when the server reports a new entry.
 */
namespace CommandFunction
{
    /// <summary>
    /// 図鑑を追加するFunction
    /// </summary>
    public class AddItemBookFunction : GameCommandFunction<Server.AddItemBookCommand>
    {   
        protected override void OnExecute(Server.AddItemBookCommand command)
        {
            StaticParams.ItemBook.Add(command.Id);
        }
    }
}
