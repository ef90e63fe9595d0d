/*
 * Records a note of the given type, as sent by the server, in the shared DetailNoteList instance.
 */
namespace CommandFunction
{
    /// <summary>
    /// 実績メモ登録用Function
    /// </summary>
    public class DetailNoteFunction : CommandFunction<Server.DetailNoteCommand>
    {
        protected override void OnExecute(Server.DetailNoteCommand command)
        {
            DetailNoteList.Instance.AddNote(command.Type, command.Note);
        }
    }
}
