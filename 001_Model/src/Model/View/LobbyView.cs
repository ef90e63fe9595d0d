using ProtoBuf;

/// <summary>
/// キャラクターロビーの表示用情報.
/// </summary>
[ProtoContract]
public class LobbyView
{
    /// <summary>
    /// キャラクターの表示用情報.
    /// </summary>
    [ProtoContract]
    public class CharaInfoView
    {
        /// <summary>キャラクターID.</summary>
        [ProtoMember(1)]
        public long Id { get; set; }

        /// <summary>名前.</summary>
        [ProtoMember(2)]
        public string Name { get; set; }
    }

    /// <summary>キャラクター.</summary>
    [ProtoMember(1)]
    public CharaInfoView[] CharaInfos { get; set; }

    /// <summary>選べる職業.</summary>
    [ProtoMember(2)]
    public PlayerClassType[] ClassTypes { get; set; }

    /// <summary>キャラクター枠の数.</summary>
    [ProtoMember(3)]
    public int MaxSlot { get; set; }

    /// <summary>キャラクターを新しく作れるかどうか.</summary>
    [ProtoMember(4)]
    public bool CanCreateNewChara { get; set; }
}
