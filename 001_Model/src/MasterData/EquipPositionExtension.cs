/*
 * Maps each EquipPosition value to the Japanese label shown for that equipment slot, as an
 * extension method called as position.ToDisplayName(). Each handled value returns a fixed literal.
 * Any value without a case, such as a cast integer, throws instead of returning a fallback label.
 */
using System;

/// <summary>
/// EquipPositionの拡張.
/// </summary>
public static class EquipPositionExtension
{
    /// <summary>
    /// 装備部位の名前を返します.
    /// </summary>
    /// <param name="position">装備部位.</param>
    /// <returns>装備部位の名前.</returns>
    public static string ToDisplayName(this EquipPosition position)
    {
        switch (position)
        {
            case EquipPosition.WEAPON:
                return "武器";
            case EquipPosition.ARMOR:
                return "防具";
            case EquipPosition.ACCESSORY:
                return "装飾";
            case EquipPosition.SHOES:
                return "靴";
            case EquipPosition.SHIELD:
                return "盾";
            case EquipPosition.HEAD:
                return "頭";
            case EquipPosition.DECO_HEAD:
                return "衣装";
            case EquipPosition.CREATOR_ITEM:
                return "採集道具";
            case EquipPosition.ARM:
                return "腕";
            case EquipPosition.ACCESSORY2:
                return "装飾2";
            default:
                throw new Exception("Unknown position: " + position);
        }
    }
}
