using ProtoBuf;

/// <summary>
/// ツイート.
/// </summary>
[ProtoContract]
public class Tweet
{
    /// <summary>名前.</summary>
    [ProtoMember(1)]
    public string Name
    {
        get;
        private set;
    }

    /// <summary>メッセージ.</summary>
    [ProtoMember(2)]
    public string Message
    {
        get;
        private set;
    }

    /// <summary>ロケーションと時間(サーバー側で格納する).</summary>
    [ProtoMember(3)]
    public string LocationAndTime
    {
        get;
        private set;
    }

    /// <summary>
    /// デフォルトコンストラクタ.
    /// </summary>
    public Tweet()
    {
    }
    
    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="name">名前.</param>
    /// <param name="message">文章.</param>
    /// <param name="locationAndTime">ロケーションと時間.</param>
    public Tweet(string name, string message, string locationAndTime)
    {
        Name = name;
        Message = message;
        LocationAndTime = locationAndTime;
    }
}
