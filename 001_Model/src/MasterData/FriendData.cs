/*
 * Describes one friend entry as a protobuf-net contract. Identity, name, level and class are fixed
 * once set by the constructor or the serializer, while IsActive and LastAccessDate have public
 * setters so they can be updated later without rebuilding the entry.
 */
using System;
using ProtoBuf;

/// <summary>
/// 友達データ.
/// </summary>
[ProtoContract]
public class FriendData
{
    /// <summary>友達の上限数.</summary>
    public  const int LIMIT = 50;

    /// <summary>キャラクターのグローバルID.</summary>
    [ProtoMember(1)]
    public long CharaId
    {
        // The private setters still let protobuf-net fill these when deserializing, since it sets
        // marked members regardless of accessibility.
        get;
        private set;
    }

    /// <summary>その名前は.</summary>
    [ProtoMember(2)]
    public string Name
    {
        get;
        private set;
    }

    /// <summary>レベル.</summary>
    [ProtoMember(3)]
    public int Level
    {
        get;
        private set;
    }

    /// <summary>アクティブかどうか.</summary>
    [ProtoMember(4)]
    public bool IsActive
    {
        get;
        set;
    }

    /// <summary>最後のアクセス日.</summary>
    [ProtoMember(5)]
    public DateTime LastAccessDate
    {
        get;
        set;
    }

    /// <summary>職業.</summary>
    [ProtoMember(6)]
    public PlayerClassType ClassType
    {
        get;
        private set;
    }

    /// <summary>
    /// デフォルトコンストラクタ.
    /// </summary>
    public FriendData()
    {
    }

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="charaId">キャラクターID.</param>
    /// <param name="name">名前.</param>
    /// <param name="level">レベル.</param>
    /// <param name="classType">職業.</param>
    /// <param name="isActive">アクティブかどうか.</param>
    /// <param name="lastAccessDate">最終アクセス日付.</param>
    public FriendData(long charaId, string name, int level, PlayerClassType classType, bool isActive, DateTime lastAccessDate)
    {
        // The parameterless constructor is there for the serializer; this one sets all six
        // properties.
        CharaId = charaId;
        Name = name;
        Level = level;
        IsActive = isActive;
        LastAccessDate = lastAccessDate;
        ClassType = classType;
    }
}
