/*
 * Shows one announcement at a time: any banner already under the root canvas is removed, a new one
 * is built from the announce prefab with the message text set, and it self-destructs after six
 * seconds.
 */
using System;
using UnityEngine;

/// <summary>
/// お知らせ表示用コンポーネント
/// </summary>
public class AnnounceComponent : MonoBehaviour
{
    /// <summary>
    /// お知らせ UI の生成
    /// </summary>
    /// <param name="message">お知らせメッセージ</param>
    public static void Create(string message)
    {
        var announce = OldBaseUI.RootCanvas.GetComponentInChildren<AnnounceComponent>();

        if (announce != null)
        {
            // Immediate destruction makes sure the old banner is gone before its replacement is
            // created.
            GameObject.DestroyImmediate(announce.gameObject);
        }

        OldBaseUI ui = new OldBaseUI(GUIPrefabPath.ANNOUNCE_UI);

        ui.GameObject.GetComponentInNamedChild<UnityEngine.UI.Text>("MainText")
            .text = message;

        ui.GameObject.AddComponent<DelayDestroyComponent>().Initialize(TimeSpan.FromSeconds(6));
    }
}
