/*
 * Carries one owned item's display data as a protobuf-net contract, from identity and stack count
 * to equip slot, battle use, and the combine and unique bonuses. The ProtoMember numbers are the
 * wire tags, so renumbering or reusing one stops bytes written under the old numbers from reading
 * back correctly. A null UniqueBonusStatus marks an item with no unique bonus.
 */
using ProtoBuf;

/// <summary>
/// 所持アイテムの表示用情報.
/// </summary>
[ProtoContract]
public class ItemView
{
    /// <summary>アイテムの種類.</summary>
    public enum Category
    {
        /// <summary>使うもの.</summary>
        USE,

        /// <summary>装備品.</summary>
        EQUIP,

        /// <summary>その他.</summary>
        OTHER,
    }

    /// <summary>所持アイテムID.</summary>
    [ProtoMember(1)]
    public long Id { get; set; }

    /// <summary>アイテムの種類ID.</summary>
    [ProtoMember(2)]
    public int TypeId { get; set; }

    /// <summary>名前.</summary>
    [ProtoMember(3)]
    public string Name { get; set; }

    /// <summary>個数.</summary>
    [ProtoMember(4)]
    public int Count { get; set; }

    /// <summary>重ねて持てるかどうか.</summary>
    [ProtoMember(5)]
    public bool IsOverlap { get; set; }

    /// <summary>種類.</summary>
    [ProtoMember(6)]
    public Category ItemCategory { get; set; }

    /// <summary>装備する場所.</summary>
    [ProtoMember(7)]
    public EquipPosition EquipPosition { get; set; }

    /// <summary>戦闘中に使えるかどうか.</summary>
    [ProtoMember(8)]
    public bool CanUseBattle { get; set; }

    /// <summary>強化できるかどうか.</summary>
    [ProtoMember(9)]
    public bool CanCombine { get; set; }

    /// <summary>強化で付いた能力.</summary>
    [ProtoMember(10)]
    public SubStatusType CombineBonusType { get; set; }

    /// <summary>強化で付いた能力の値.</summary>
    [ProtoMember(11)]
    public int CombineBonusValue { get; set; }

    /// <summary>固有の能力. 無い時はnull.</summary>
    [ProtoMember(12)]
    public SubStatusType? UniqueBonusStatus { get; set; }

    /// <summary>固有の能力の値.</summary>
    [ProtoMember(13)]
    public int UniqueBonusValue { get; set; }

    /// <summary>複製します.</summary>
    public ItemView Clone()
    {
        // Shallow copy through MemberwiseClone: each field value is copied one for one, and
        // reference-typed ones such as Name point to the same objects as in the source.
        return (ItemView)MemberwiseClone();
    }
}
