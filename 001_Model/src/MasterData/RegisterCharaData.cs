/*
 * Holds the choices made when creating a character, name, class, sex and appearance numbers, as a
 * protobuf-net contract whose member numbers 1 to 6 fix the wire layout. All properties are
 * publicly settable and stay at zero or null until assigned.
 */
using ProtoBuf;

/// <summary>
/// キャラ登録情報.
/// </summary>
[ProtoContract]
public class RegisterCharaData
{
    /// <summary>名前.</summary>
    [ProtoMember(1)]
    public string Name
    {
        get;
        set;
    }

    /// <summary>職業.</summary>
    [ProtoMember(2)]
    public PlayerClassType ClassType
    {
        get;
        set;
    }

    /// <summary>性別.</summary>
    [ProtoMember(3)]
    public int Sex
    {
        get;
        set;
    }

    /// <summary>髪型の番号.</summary>
    [ProtoMember(4)]
    public int HairNumber
    {
        get;
        set;
    }

    /// <summary>髪色.</summary>
    [ProtoMember(5)]
    public int HairColor
    {
        get;
        set;
    }

    /// <summary>顔の番号.</summary>
    [ProtoMember(6)]
    public int FaceNumber
    {
        get;
        set;
    }

    /// <summary>デフォルトコンストラクタ.</summary>
    public RegisterCharaData()
    {
    }
}
