using ProtoBuf;

/// <summary>
/// アビリティの表示用情報.
/// </summary>
[ProtoContract]
public class AbilityView
{
    /// <summary>アビリティID.</summary>
    [ProtoMember(1)]
    public int Id { get; set; }

    /// <summary>名前.</summary>
    [ProtoMember(2)]
    public string Name { get; set; }

    /// <summary>消費AP.</summary>
    [ProtoMember(3)]
    public int NeedAp { get; set; }

    /// <summary>対象.</summary>
    [ProtoMember(4)]
    public TargetUnitType TargetType { get; set; }

    /// <summary>戦闘中にしか使えないかどうか.</summary>
    [ProtoMember(5)]
    public bool IsBattleOnly { get; set; }
}
