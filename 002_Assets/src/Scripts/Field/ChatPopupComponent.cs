/*
 * Shows a text bubble above its parent element at the given height and, when asked, destroys its
 * own object five seconds after the last Show.
 */
using UnityEngine;

/// <summary>
/// 要素の頭の上に出る吹き出し.
/// </summary>
public class ChatPopupComponent : MonoBehaviour
{
    /// <summary>自動で消えるまでの時間(秒).</summary>
    private const float SHOW_TIME = 5.0f;

    /// <summary>表示してからの時間.</summary>
    private float m_elapsed;

    /// <summary>自動で消えるかどうか.</summary>
    public bool IsAutoHide { get; private set; }

    /// <summary>
    /// 吹き出しを出します.
    /// </summary>
    /// <param name="text">文章.</param>
    /// <param name="spriteHeight">要素の高さ. その上に出します.</param>
    /// <param name="isAutoHide">自動で消えるかどうか.</param>
    public void Show(string text, float spriteHeight, bool isAutoHide)
    {
        gameObject.GetComponentInChildren<TextMesh>().text = text;
        // The position is local, so the height is measured from the parent element.
        transform.localPosition = new Vector3(0, spriteHeight);
        IsAutoHide = isAutoHide;
        // Resetting the timer makes a repeated Show restart the five seconds.
        m_elapsed = 0;
    }

    protected void Update()
    {
        // Time builds up even when auto-hide is off; a later Show that turns auto-hide on resets
        // the timer first.
        m_elapsed += Time.deltaTime;
        if (IsAutoHide && m_elapsed >= SHOW_TIME)
        {
            GameObject.DestroyImmediate(gameObject);
        }
    }
}
