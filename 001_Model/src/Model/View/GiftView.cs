using System;
using ProtoBuf;

/// <summary>
/// ギフトの表示用情報.
/// </summary>
[ProtoContract]
public class GiftView
{
    /// <summary>ギフトID.</summary>
    [ProtoMember(1)]
    public long Id { get; set; }

    /// <summary>GP.</summary>
    [ProtoMember(2)]
    public int Gp { get; set; }

    /// <summary>アイテムの種類ID. アイテムが無い時は-1.</summary>
    [ProtoMember(3)]
    public int ItemTypeId { get; set; }

    /// <summary>アイテム名.</summary>
    [ProtoMember(4)]
    public string ItemName { get; set; }

    /// <summary>アイテムの個数.</summary>
    [ProtoMember(5)]
    public int ItemCount { get; set; }

    /// <summary>メッセージ.</summary>
    [ProtoMember(6)]
    public string Message { get; set; }

    /// <summary>送られた日.</summary>
    [ProtoMember(7)]
    public DateTime CreatedDate { get; set; }
}
