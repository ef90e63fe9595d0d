/*
 * Opens the cooking menu on the UI stack with the menu the server sent. When that UI invokes its
 * callback, the log-menu flag is cleared and the server is asked to run the next NPC action.
 */
using NewUI;
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// 料理メニューを開くFunction
    /// </summary>
    public class OpenCookingTableFunction : GameCommandFunction<Server.OpenCookingTableCommand>
    {
        protected override void OnExecute(Server.OpenCookingTableCommand command)
        {
            UIManager.Instance.CreateStackUI<CookingMainUI>(new CookingMainUI(command.CookingMenu, () =>
            {
                GameEnvironment.IsLogMenu = false;
                SendCommand(new Client.ExecuteNextNpcActionCommand());
            }));
        }
    }
}
