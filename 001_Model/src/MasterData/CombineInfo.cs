/*
 * Describes one crafting combination as a protobuf-net contract: base price before quality
 * scaling, material type and count, the related skill and its adjustment value, and a success
 * rate. Every property is publicly settable, and none is checked or tied to another here.
 */
using ProtoBuf;

/// <summary>
/// 合成情報.
/// </summary>
[ProtoContract]
public class CombineInfo
{
    /// <summary>品質レートをかける前のアイテム価格.</summary>
    [ProtoMember(1)]
    public int Price
    {
        get;
        set;
    }

    /// <summary>素材の種類.</summary>
    [ProtoMember(2)]
    public int MaterialTypeId
    {
        get;
        set;
    }

    /// <summary>素材の数.</summary>
    [ProtoMember(3)]
    public int MaterialCount
    {
        get;
        set;
    }

    /// <summary>関係するスキルの種類.</summary>
    [ProtoMember(4)]
    public SkillType SkillType
    {
        get;
        set;
    }

    /// <summary>スキルによる補正値.</summary>
    [ProtoMember(5)]
    public int SkillValue
    {
        get;
        set;
    }

    /// <summary>
    /// 成功補正+成功率=100%
    /// </summary>
    [ProtoMember(6)]
    public int SuccessRate
    {
        get;
        set;
    }

    /// <summary>デフォルトコンストラクタ.</summary>
    public CombineInfo()
    {
    }
}
