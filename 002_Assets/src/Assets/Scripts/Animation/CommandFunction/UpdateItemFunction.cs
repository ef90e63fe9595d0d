/*
 * Forwards the command's item view to the inventory of the unit this function is bound to.
 */
using Server;

namespace CommandFunction
{
    public class UpdateItemFunction : GameCommandFunction<UpdateItemCommand>
    {
        protected override void OnExecute(UpdateItemCommand command)
        {
            UnitComp.Inventory.UpdateItem(command.View);
        }
    }
}
