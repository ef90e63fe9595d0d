using ProtoBuf;

/// <summary>
/// クエスト一覧の表示用情報.
/// </summary>
[ProtoContract]
public class QuestView
{
    /// <summary>クエストID.</summary>
    [ProtoMember(1)]
    public int Id { get; set; }

    /// <summary>題名.</summary>
    [ProtoMember(2)]
    public string Title { get; set; }
}
