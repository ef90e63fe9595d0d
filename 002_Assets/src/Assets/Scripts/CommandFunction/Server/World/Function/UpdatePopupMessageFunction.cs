/*
 * Replaces the popup message of one field element with the server's text. Any element type is
 * accepted, and unknown ids are ignored.
 */
namespace CommandFunction
{
    /// <summary>
    /// エレメントのポップアップメッセージを更新するFunction
    /// </summary>
    public class UpdatePopupMessageFunction : GameCommandFunction<Server.UpdatePopupMessageCommand>
    {
        protected override void OnExecute(Server.UpdatePopupMessageCommand command)
        {
            var elem = FieldComp.GetElementById(command.ElementId);
            if(elem == null)
            {
                return;
            }

            elem.UpdatePopupMessage(command.Text);
        }
    }
}
