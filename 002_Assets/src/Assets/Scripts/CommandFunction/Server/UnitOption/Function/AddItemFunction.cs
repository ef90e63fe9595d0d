/*
 * Passes one item view from the server to the local unit's inventory, to be added there.
 */
using Server;

namespace CommandFunction
{
    /// <summary>
    /// アイテムを追加するFunction
    /// </summary>
    public class AddItemFunction : GameCommandFunction<AddItemCommand>
    {   
        protected override void OnExecute(AddItemCommand command)
        {
            UnitComp.Inventory.AddItem(command.View);
        }
    }
}
