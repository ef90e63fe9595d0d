/*
 * Carries an account id and login code as a protobuf-net message; both properties are publicly
 * settable and start at their defaults.
 */
using ProtoBuf;

/// <summary>
/// ログイン情報.
/// </summary>
[ProtoContract]
public class LoginData
{
    /// <summary>アカウントID.</summary>
    [ProtoMember(1)]
    public long AccountId
    {
        get;
        set;
    }

    /// <summary>ログインコード.</summary>
    [ProtoMember(2)]
    public string LoginCode
    {
        get;
        set;
    }

    /// <summary>デフォルトコンストラクタ.</summary>
    public LoginData()
    {
    }
}
