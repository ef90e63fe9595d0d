/*
 * Fills a gauge over a span of time, measured against the server's clock. Initialize stores the
 * span in milliseconds as m_max, along with the offset between the given start time and the local
 * clock. Update rebuilds server time from that offset every frame and passes the elapsed
 * milliseconds to UpdateGauge. The colour comes from a table keyed by gauge type, and switches to
 * MAX_COLOR when UpdateGauge returns true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnitTimeGaugeComponent : UnitGaugeComponent
{
    /// <summary>
    /// ゲージが最大のときの色
    /// </summary>
    private static readonly Color MAX_COLOR = new Color(1.0f, 0.7f, 0.0f);
    /// <summary>
    /// Static and shared by every instance. The first Awake fills it. A gauge type not in the table
    /// makes Initialize throw.
    /// </summary>
    private static Dictionary<UnitTimeGaugeType, Color> GAUGE_COLORS = null;

    /// <summary>
    /// 開始時刻
    /// </summary>
    private DateTime? m_startTime;

    /// <summary>
    /// 終了時刻
    /// </summary>
    private DateTime? m_endTime;

    /// <summary>
    ///  サーバ時刻とクライアント時刻の対応付け
    /// </summary>
    private long m_timeDiff;

    protected override void Awake()
    {
        base.Awake();

        if (GAUGE_COLORS == null)
        {
            GAUGE_COLORS = new Dictionary<UnitTimeGaugeType, Color>();

            GAUGE_COLORS[UnitTimeGaugeType.WAIT_TURN] = Color.white;
            GAUGE_COLORS[UnitTimeGaugeType.REST] = Color.cyan;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="startTime">開始時刻</param>
    /// <param name="span">時間の長さ</param>
    /// <param name="gaugeType">ゲージの種類</param>
    public void Initialize(DateTime startTime, TimeSpan span, UnitTimeGaugeType gaugeType)
    {
        m_max = (int) span.TotalMilliseconds;
        m_startTime = startTime;
        m_endTime = startTime + span;
        // The offset makes server time equal startTime at the moment of this call, so the gauge
        // always begins empty.
        m_timeDiff = m_startTime.Value.Ticks - TimeService.Now.Ticks;
        m_defaultColor = GAUGE_COLORS[gaugeType];
        UpdateGauge(0);
    }

    protected void Update()
    {
        // Does nothing until Initialize has set an end time.
        if (!m_endTime.HasValue)
        {
            return;
        }

        var serverNow = new DateTime(TimeService.Now.Ticks + m_timeDiff);

        Color color = m_defaultColor;

        var value = 0; 
        if (serverNow >= m_endTime)
        {
            value = m_max;
        }
        else
        {
            // Elapsed time equals the span minus what remains. With a 3000 ms span and 1000 ms
            // left, the value is 2000.
            value = m_max - (int)(m_endTime.Value - serverNow).TotalMilliseconds;
        }

        if (UpdateGauge(value))
        {
            color = MAX_COLOR;
        }

        m_gaugeImage.color = color;
    }
}
