/*
 * Shows storage withdrawals. The received item views are copied into a fresh local inventory,
 * which the pick window lists. Choosing an item opens a count window; confirming removes that
 * count from the local inventory, sends the pull request and reopens the pick list. As a result,
 * the list reflects the withdrawal without waiting for a new server listing.
 */
namespace CommandFunction
{
    using Client;
    using Server;

    /// <summary>
    /// 倉庫のアイテム一覧の取得応答.
    /// </summary>
    public class StorageItemsFunction : GameCommandFunction<StorageItemsCommand>
    {
        private Inventory m_storage;

        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(StorageItemsCommand command)
        {
            // Replaced on every execute so that items from an earlier listing do not remain; a
            // null view list leaves it empty.
            this.m_storage = new Inventory();

            if (command.Views != null)
            {
                foreach (var item in command.Views)
                {
                    this.m_storage.AddItem(item);
                }
            }

            this.ShowPullWindow();
        }

        private void ShowPullWindow()
        {
            UIFactory.CreateItemSelectWindow("倉庫から引き出す", this.m_storage.Items, this.CreateInputPullItemWindow, false, true, false);
        }

        private void CreateInputPullItemWindow(ItemView item)
        {
            var group = new StackWindowGroup(true);

            var window = new ListWindow(item.Name, 340, 110, int.MaxValue);
            window.Add(new TextUIElement("いくつ引き出しますか?", ""));

            var inputElem =
                new SelectCountUIElement("個数", 1, item.Count, item.Count);

            window.Add(inputElem);

            window.Add(
                new SimpleSelectUIElement(
                      "OK", () =>
                      {
                          var temp = item.Clone();
                          temp.Count = inputElem.Count;
                          // The clone carries the chosen count, and only its id and count are used
                          // for the local removal.
                          this.m_storage.RemoveItem(temp.Id, temp.Count);
                          this.SendCommand(new PullStorageCommand(item.Id, inputElem.Count));
                          // The count window is closed before the refreshed pick list opens.
                          group.Back();
                          this.ShowPullWindow();
                      }));

            group.Add(window);
            UIFactory.Instance.Create(group);
        }
    }
}
