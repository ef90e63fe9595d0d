using ProtoBuf;

/// <summary>
/// 受注中クエストの表示用情報.
/// </summary>
[ProtoContract]
public class QuestStatusView
{
    /// <summary>クエストID.</summary>
    [ProtoMember(1)]
    public int Id { get; set; }

    /// <summary>題名.</summary>
    [ProtoMember(2)]
    public string Title { get; set; }

    /// <summary>達成条件.</summary>
    [ProtoMember(3)]
    public string ClearCondition { get; set; }

    /// <summary>報酬.</summary>
    [ProtoMember(4)]
    public string Prize { get; set; }

    /// <summary>進み具合.</summary>
    [ProtoMember(5)]
    public string Process { get; set; }

    /// <summary>達成回数.</summary>
    [ProtoMember(6)]
    public int CompletedCount { get; set; }
}
