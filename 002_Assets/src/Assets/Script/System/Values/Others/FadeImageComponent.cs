/*
 * Fades a full-screen image in or out. Initialize sets the starting alpha, records the start time
 * and an optional delay, and resets the sibling order. Update then waits out the delay, moves the
 * alpha by SPEED per second and calls the end callback once when the limit is reached.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// フェードイン・アウト用コンポーネント
/// </summary>
public class FadeImageComponent : MonoBehaviour
{
    /// <summary>
    /// Alpha change per second, so a full fade takes 0.25 s; at 60 fps each frame moves alpha by
    /// about 0.067, roughly 15 frames.
    /// </summary>
    private const float SPEED = 4.0f;
    private Image m_image;
    private bool m_isFadeOut;
    private Action m_endCallback;
    private bool m_isEnd;
    private DateTime? m_startTime;
    private TimeSpan? m_delay;
    private DepthComponent m_depthComp;

    public bool IsEnd
    {
        get { return m_isEnd; }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="isFadeOut">アウトならtrue</param>
    /// <param name="endCallback">終了時に呼び出されるメソッド</param>
    /// <param name="delay">経過まで待機する時間</param>
    public void Initialize(bool isFadeOut, Action endCallback, TimeSpan? delay = null)
    {
        m_isEnd = false;
        //フェードアウト状態
        m_isFadeOut = isFadeOut;
        m_endCallback = endCallback;

        var color = m_image.color;
        // A fade-out starts fully transparent and rises to opaque; a fade-in starts opaque and
        // falls to transparent.
        color.a = isFadeOut ? 0 : 1.0f;
        m_image.color = color;
        
        m_startTime = TimeService.Now;
        // A missing delay becomes zero, so Update starts changing alpha on the first frame.
        m_delay = (delay == null) ? TimeSpan.Zero : delay;
        m_depthComp.Refresh();
    }

    /// <summary>
    /// 一度真っ黒にしたら2フレーム差ほど真っ黒が残るらしので一発削除用
    /// </summary>
    public void Clear()
    {
        // Sets alpha to zero at once, leaving the end flag and callback untouched.
        var color = m_image.color;
        color.a = 0;
        m_image.color = color;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    protected void Awake()
    {
        // Initialize and Update use both references directly, so a DepthComponent on this object
        // and an Image on it or a child are preconditions.
        m_depthComp = gameObject.GetComponent<DepthComponent>();
        m_image = gameObject.GetComponentInChildren<Image>();
    }

    /// <summary>
    ///  アップデート
    /// </summary>
    protected void Update()
    {
        if (m_isEnd)
        {
            return;
        }

        // While the time since Initialize is shorter than the delay, Update returns before
        // touching alpha.
        if (m_startTime == null || (TimeService.Now - m_startTime >= m_delay) == false)
        {
            //フェードポーズ
            if (m_delay != null && (TimeService.Now - m_startTime) < m_delay)
            {
                return;
            }
        }

        var color = m_image.color;

        if (m_isFadeOut)
        {
            color.a += (Time.deltaTime * SPEED);

            if (color.a >= 1.0f)
            {
                color.a = 1.0f;
                m_isEnd = true;
            }
        }
        else
        {
            color.a -= (Time.deltaTime * SPEED);

            if (color.a <= 0)
            {
                color.a = 0.0f;
                m_isEnd = true;
            }
        }

        m_image.color = color;

        // The callback runs only on the frame the limit is reached; after that the end flag makes
        // Update return early until Initialize is called again.
        if (m_isEnd)
        {
            this.m_endCallback();
        }
    }
}
