using ProtoBuf;

/// <summary>
/// スキル.
/// </summary>
[ProtoContract]
public class SkillData
{
    /// <summary>
    /// 1つのスキルの経験値の上限値です.
    /// </summary>
    public const int LIMIT = 1000;

    /// <summary>
    /// スキルの経験値の上限の累計値です.
    /// </summary>
    public const int TOTAL_LIMIT = 3000;

    /// <summary>スキルモード.</summary>
    [ProtoMember(1)]
    public SkillMode SkillMode
    {
        get;
        set;
    }

    /// <summary>スキルの数値.</summary>
    [ProtoMember(2)]
    public int Value
    {
        get;
        set;
    }

    /// <summary>
    /// デフォルトコンストラクタ.
    /// </summary>
    public SkillData()
    {
    }
}
