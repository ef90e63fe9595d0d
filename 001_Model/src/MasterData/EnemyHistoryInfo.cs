/*
 * Pairs a monster type id with how many of that type were defeated, serialized by protobuf-net as
 * members 1 and 2.
 */
using ProtoBuf;

/// <summary>
/// モンスター対戦履歴.
/// </summary>
[ProtoContract]
public class EnemyHistoryInfo
{
    /// <summary>モンスタータイプ.</summary>
    [ProtoMember(1)]
    public int TypeId
    {
        get;
        set;
    }

    /// <summary>撃破数.</summary>
    [ProtoMember(2)]
    public int DefeatedCount
    {
        get;
        set;
    }

    /// <summary>デフォルトコンストラクタ.</summary>
    public EnemyHistoryInfo()
    {
    }
}
