/// <summary>
/// Implemented by anything that can supply a ShopItemView.
/// </summary>
public interface HasShopItem
{
    ShopItemView GetShopItem();
}
