/*
 * Describes one shop entry for display as a protobuf-net contract; the buy price comes from
 * GetRealBuyPrice, which picks between the list price and the discount.
 */
using ProtoBuf;

/// <summary>
/// お店に並ぶアイテムの表示用情報.
/// </summary>
[ProtoContract]
public class ShopItemView
{
    /// <summary>ID. 売る時は所持アイテムID.</summary>
    [ProtoMember(1)]
    public long Id { get; set; }

    /// <summary>アイテムの種類ID.</summary>
    [ProtoMember(2)]
    public int TypeId { get; set; }

    /// <summary>名前.</summary>
    [ProtoMember(3)]
    public string Name { get; set; }

    /// <summary>定価.</summary>
    [ProtoMember(4)]
    public int OriginalPrice { get; set; }

    /// <summary>割引価格. 割引が無い時は0.</summary>
    [ProtoMember(5)]
    public int DiscountPrice { get; set; }

    /// <summary>まとめて選べるかどうか.</summary>
    [ProtoMember(6)]
    public bool CanMultiSelect { get; set; }

    /// <summary>実際の買値を返します.</summary>
    public int GetRealBuyPrice()
    {
        // Any DiscountPrice above zero wins: OriginalPrice 100 with DiscountPrice 80 gives 80,
        // while a DiscountPrice of 0 or below gives 100.
        return DiscountPrice > 0 ? DiscountPrice : OriginalPrice;
    }
}
