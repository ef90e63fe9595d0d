/*
 * Describes one cooking recipe as a protobuf-net contract: which material item becomes which
 * created item, which item results on failure, a success ratio and a count. All fields are
 * publicly settable ints.
 */
using ProtoBuf;

/// <summary>
/// 調理レシピ.
/// </summary>
[ProtoContract]
public class CookingRecipe
{
    /// <summary>作成されるアイテムID.</summary>
    [ProtoMember(1)]
    public int CreateItemTypeId
    {
        get;
        set;
    }

    /// <summary>失敗した時に成る物(炭).</summary>
    [ProtoMember(2)]
    public int FailedItemTypeId
    {
        get;
        set;
    }

    /// <summary>素材に使用するアイテム.</summary>
    [ProtoMember(3)]
    public int MaterialItemTypeId
    {
        get;
        set;
    }

    /// <summary>成功率(100%で出来る).</summary>
    [ProtoMember(4)]
    public int SuccessRatio
    {
        get;
        set;
    }

    /// <summary>調理可能数.</summary>
    [ProtoMember(5)]
    public int Count
    {
        get;
        set;
    }

    /// <summary>デフォルトコンストラクタ.</summary>
    public CookingRecipe()
    {
    }
}
