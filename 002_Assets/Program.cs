/*
 * Reads an optional edit mode from the command line, instantiates that mode's editors prefab and
 * then the Scene prefab from Resources, and only then calls Host.Run.
 */
using System;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// ゲームの開始. シーンにあった物(マネージャー、キャンバス、カメラ)を Resources/Scene から作り、フレームを回します.
/// "--edit CHIP|TILE_TYPE|OBJECT" でマップエディタの編集が有効になります.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // IndexOf gives -1 when the flag is absent.
        int edit = Array.IndexOf(args, "--edit");
        // The mode is the argument after --edit; if --edit is the last argument, null is passed.
        CreateScene(edit >= 0 && edit + 1 < args.Length ? args[edit + 1] : null);
        Host.Run();
    }

    /// <summary>
    /// シーンを作ります. editMode はエディタの編集モード(無い時は編集しません).
    /// </summary>
    public static GameObject CreateScene(string editMode = null)
    {
        // A null mode loads Editors, and any other mode loads Editors_ plus the mode, e.g.
        // Editors_TILE_TYPE; only the Scene instance is returned.
        GameObject.Instantiate(Resources.Load<GameObject>(editMode == null ? "Editors" : "Editors_" + editMode));
        return GameObject.Instantiate(Resources.Load<GameObject>("Scene"));
    }
}
