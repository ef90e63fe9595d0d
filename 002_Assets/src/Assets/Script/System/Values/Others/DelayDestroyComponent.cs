/*
 * Destroys its own GameObject once the span passed to Initialize has elapsed since that call,
 * measured with TimeService.Now. Until Initialize runs, m_startTime is null and Update does
 * nothing.
 */
using System;
using UnityEngine;

/// <summary>
/// 遅延削除用コンポーネント
/// </summary>
public class DelayDestroyComponent : MonoBehaviour
{
    private DateTime? m_startTime;
    private TimeSpan m_span;

    public void Initialize(TimeSpan span)
    {
        m_startTime = TimeService.Now;
        m_span = span;
    }

    /// <summary>
    /// アップデート
    /// </summary>
    protected void Update()
    {
        if (m_startTime == null) return;

        if (TimeService.Now - m_startTime.Value >= m_span)
        {
            GameObject.DestroyImmediate(this.gameObject);
        }
    }
}
