/*
 * Steps a frame index from a base to a last index using wall-clock time from TimeService, then
 * holds the last frame. GetCurrentIndex starts timing on its first call and advances at most one
 * frame per call once the step time has passed. IsAllEnd turns true after the last frame has been
 * shown for the extra delay, and Reset restarts from the base index.
 */
using System;

public class SpriteAnimation
{
    private int m_baseIndex;
    private int m_lastIndex;
    private TimeSpan m_time = TimeSpan.Zero;
    private TimeSpan m_lastDelay = TimeSpan.Zero;
    private DateTime? m_updateTime;
    private DateTime? m_endTime;
    private int m_current;

    public bool IsEndAnimation => m_current >= m_lastIndex;

    public bool IsAllEnd
    {
        get
        {
            // m_endTime is set only once the last index is reached, so this stays false until
            // then.
            if (m_endTime != null && (TimeService.Now - m_endTime) >= m_lastDelay)
                return IsEndAnimation;
            return false;
        }
    }

    public SpriteAnimation(int baseIndex, int lastIndex, TimeSpan time, TimeSpan lastDelay)
    {
        this.m_baseIndex = baseIndex;
        this.m_lastIndex = lastIndex;
        this.m_time = time;
        this.m_lastDelay = lastDelay;
    }

    public int GetCurrentIndex()
    {
        if (m_updateTime == null)
        {
            m_current = m_baseIndex;
            m_updateTime = TimeService.Now;
        }
        // Example: base 0, last 3, step 100 ms. Called every frame, it returns 0, then 1 after 100
        // ms, then 2, then 3, and stays at 3. A long gap between calls still advances only one
        // frame.
        if (!IsAllEnd && (TimeService.Now - m_updateTime) >= m_time)
        {
            m_current++;
            m_updateTime = TimeService.Now;
        }
        if (IsEndAnimation && m_endTime == null)
        {
            m_endTime = TimeService.Now;
        }

        // Clamps to the last index, covering a base index set above it.
        return Math.Min(m_lastIndex, m_current);
    }

    public void Reset()
    {
        m_updateTime = null;
        m_endTime = null;
    }
}
