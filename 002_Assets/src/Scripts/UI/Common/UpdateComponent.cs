/*
 * Relays Unity's per-frame Update call to the HasUpdate object set by Initialize.
 */
using UnityEngine;

/// <summary>
/// 定期更新用コンポーネント
/// </summary>
public class UpdateComponent : MonoBehaviour
{
    private HasUpdate m_hasUpdateWindow;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(HasUpdate hasUpdateWindow)
    {
        m_hasUpdateWindow = hasUpdateWindow;
    }

    protected void Update()
    {
        // Frames before Initialize, or after Initialize was given null, do nothing.
        if (m_hasUpdateWindow == null)
        {
            return;
        }

        m_hasUpdateWindow.Update();
    }
}
