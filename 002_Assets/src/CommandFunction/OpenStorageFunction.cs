/*
 * Opens the storage NPC menu with withdraw and deposit options. Withdrawing asks the server for
 * the stored items. Depositing opens an item picker and then a count window, removes that count
 * from the local inventory, sends it to the server, and returns to the picker for the next item.
 * Backing out of the main menu clears the log-menu flag and advances the NPC sequence.
 */
using UnityEngine;
using Client;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// 倉庫を起動する時の機能
    /// </summary>
    public class OpenStorageFunction : GameCommandFunction<OpenStorageCommand>
    {
        private StackWindowGroup m_mainGroup;

        protected override void OnExecute(OpenStorageCommand command)
        {
            m_mainGroup = new StackWindowGroup();
            m_mainGroup.RegisterBackObservers(() =>
            {
                GameEnvironment.IsLogMenu = false;
                SendCommand(new ExecuteNextNpcActionCommand());
            });

            ListWindow selectWindow = new ListWindow("倉庫", 200, 85, int.MaxValue);
            selectWindow.Add(new SimpleSelectUIElement("引き出す", RequestStorageItems));
            selectWindow.Add(new SimpleSelectUIElement("預ける", ShowDepositWindow));

            m_mainGroup.Add(selectWindow);
            UIFactory.Instance.Create(m_mainGroup);
        }

        private void RequestStorageItems()
        {
            SendCommand(new GetStorageCommand());
        }

        private void ShowDepositWindow()
        {
            UIFactory.CreateItemSelectWindow("倉庫に預ける", CreateInputDepositItemWindow, true, true);
        }

        private void CreateInputDepositItemWindow(ItemView item)
        {
            StackWindowGroup group = new StackWindowGroup();
            ListWindow window = new ListWindow(item.Name, 340, 110, int.MaxValue);
            window.Add(new TextUIElement("いくつ預けますか?", ""));
            var inputElem = new SelectCountUIElement("個数指定", 1, item.Count, item.Count);
            window.Add(inputElem);
            window.Add(new SimpleSelectUIElement("OK", () =>
            {
                // The local inventory is reduced by the chosen count before the request is sent.
                // Then this count window is closed and the item picker is opened again so another
                // item can be deposited.
                UnitComp.Inventory.RemoveItem(item.Id, inputElem.Count);
                SendCommand(new AddStorageCommand(item.Id, inputElem.Count));

                group.Back();
                ShowDepositWindow();
            }));

            group.Add(window);
            UIFactory.Instance.Create(group);
        }
    }
}
