/*
 * Holds a unit's display statuses keyed by StatusType; both Sync overloads take HP and max HP from
 * their server command or per-unit data and hand them to SyncHp, which creates or refreshes the HP
 * entry.
 */
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// ユニットのステータスの表示用情報.
/// </summary>
[ProtoContract]
public class UnitStatusView
{
    /// <summary>ステータス.</summary>
    [ProtoMember(1)]
    public Dictionary<StatusType, Status> Status { get; set; }

    /// <summary>
    /// デフォルトコンストラクタ.
    /// </summary>
    public UnitStatusView()
    {
        // Starts with an empty map, so SyncHp can look up and add entries right away.
        Status = new Dictionary<StatusType, Status>();
    }

    /// <summary>HPを合わせます.</summary>
    public void Sync(Server.SetSimpleHpCommand command)
    {
        SyncHp(command.Hp, command.MaxHp);
    }

    /// <summary>HPを合わせます.</summary>
    public void Sync(Server.SetSimpleHpForMultiCommand.Data data)
    {
        SyncHp(data.Hp, data.MaxHp);
    }

    /// <summary>HPを設定します.</summary>
    private void SyncHp(int hp, int maxHp)
    {
        if (Status.ContainsKey(StatusType.HP))
        {
            // An existing entry is re-initialized through Initialize rather than replaced by a new
            // object.
            Status[StatusType.HP].Initialize(hp, maxHp);
        }
        else
        {
            Status[StatusType.HP] = new Status(hp, maxHp);
        }
    }
}
