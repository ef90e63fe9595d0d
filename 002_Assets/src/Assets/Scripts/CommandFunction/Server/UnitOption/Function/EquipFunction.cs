/*
 * Equips the item in the given slot on the local unit, then marks the inventory as needing an
 * update because its equipped state changed.
 */
namespace CommandFunction
{
    /// <summary>
    /// 装備を設定するFunction
    /// </summary>
    public class EquipFunction : GameCommandFunction<Server.EquipCommand>
    {
        protected override void OnExecute(Server.EquipCommand command)
        {
            UnitComp.Equip(command.Position, command.ItemId);
            UnitComp.Inventory.NeedUpdate = true;
        }
    }
}
