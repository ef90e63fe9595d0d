/*
 * Holds shared state in static auto-properties: unit status, ability and item lists, sub-status
 * values, item book IDs, enemy history, friend data, skill data and two flags. No initializers are
 * declared, so each collection is null and each flag false until some caller assigns it.
 */
using System.Collections.Generic;

public static class StaticParams
{
    // 親クラス保持用のステータス
    public static UnitStatusView UnitStatusView { get; set; }
    // 親クラス保持用の職業スキル
    public static List<AbilityView> AbilityView { get; set; }
    // 親クラス保持用のアイテム
    public static List<ItemView> ItemView { get; set; }
    // 親クラス保持用の付加ステータス
    public static Dictionary<SubStatusType, int> SubStatusView { get; set; }
    // 親クラス保持用の図鑑
    public static List<int> ItemBook { get; set; }

    /// 親クラス保持用の敵情報
    public static List<EnemyHistoryInfo> EnemyHistory { get; set; }

    /// <summary>
    /// フレンドのデータ
    /// </summary>
    public static List<FriendData> Friends { get; set; }

    /// <summary>
    /// フレンドを変更したか
    /// </summary>
    public static bool IsChangedFriends { get; set; }

    /// <summary>
    /// キャラクターの名前を非表示にするか
    /// </summary>
    public static bool IsHideUnitName { get; set; }

    /// <summary>
    /// スキル
    /// </summary>
    public static Dictionary<SkillType, SkillData> Skills { get; set; }
}
