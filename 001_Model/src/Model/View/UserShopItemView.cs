using ProtoBuf;

/// <summary>
/// マーケットに出品されたアイテムの表示用情報.
/// </summary>
[ProtoContract]
public class UserShopItemView
{
    /// <summary>出品ID.</summary>
    [ProtoMember(1)]
    public long Id { get; set; }

    /// <summary>アイテム.</summary>
    [ProtoMember(2)]
    public ItemView Item { get; set; }

    /// <summary>値段.</summary>
    [ProtoMember(3)]
    public int Price { get; set; }

    /// <summary>状態.</summary>
    [ProtoMember(4)]
    public UserShopItemStatus Status { get; set; }
}
