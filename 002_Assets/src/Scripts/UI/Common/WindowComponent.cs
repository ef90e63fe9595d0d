/*
 * Relays Unity's per-frame Update call to the WindowGroup set by Initialize.
 */
using UnityEngine;

/// <summary>
/// ウィンドウ用コンポーネント
/// </summary>
public class WindowComponent : MonoBehaviour
{
    private WindowGroup m_windowGroup;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(WindowGroup windowGroup)
    {
        m_windowGroup = windowGroup;
    }

    protected void Update()
    {
        // Frames are skipped until Initialize supplies a non-null group.
        if (m_windowGroup == null)
        {
            return;
        }

        m_windowGroup.Update();
    }
}
