/// <summary>
/// Inventory menu categories; ALL is declared first and so is the default value 0.
/// </summary>
public enum InventoryMenuCategory
{
    ALL,
    ITEM,
    EQUIP,
    OTHER
}
