/*
 * Builds Resources paths for the field prefabs by prefixing a shared Prefabs/ root.
 */
using UnityEngine;

public static class PrefabPath
{
    /// <summary>
    /// Keep the trailing slash; every path below appends a subfolder directly.
    /// </summary>
    private static readonly string ROOT = "Prefabs/";
    public static readonly string FIELD = ROOT + "Field/Field";
    public static readonly string UNIT = ROOT + "Field/Unit";
    public static readonly string MAP_ITEM = ROOT + "Field/MapItem";
    public static readonly string SEED = ROOT + "Field/Seed";
    public static readonly string WARP_POINT = ROOT + "Field/WarpPoint";
    public static readonly string DAMAGE = ROOT + "Field/Damage";
    public static readonly string UNIT_GAUGE = ROOT + "Field/UnitGauge";
}
