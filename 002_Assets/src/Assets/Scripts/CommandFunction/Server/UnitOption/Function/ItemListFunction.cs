/*
 * Adds the server's item views to the local unit's inventory in a single call.
 */
using System.Linq;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// アイテムを取得するFunction
    /// </summary>
    public class ItemListFunction : GameCommandFunction<ItemListCommand>
    {
        protected override void OnExecute(ItemListCommand command)
        {
            var views = command.Views;
            // Null or empty arrays are skipped, so AddItems is only called with at least one item.
            if(views != null && views.Length > 0)
            {
                UnitComp.Inventory.AddItems(command.Views.ToList());
            }
        }
    }
}
