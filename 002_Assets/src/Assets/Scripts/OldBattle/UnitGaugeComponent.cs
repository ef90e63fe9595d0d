/*
 * Draws a sprite gauge by scaling the child "GaugeSprite" along x to value/max. The maximum is set
 * by Initialize, and later UpdateGauge calls reuse it. UpdateGauge also reports whether the gauge
 * is full.
 */
using UnityEngine;

public class UnitGaugeComponent : MonoBehaviour
{
    /// <summary>
    /// ゲージのマックス
    /// </summary>
    public int Max { get { return m_max; } }

    protected SpriteRenderer m_gaugeImage;
    protected Color m_defaultColor;
    protected int m_max;

    private Transform m_tfm;

    protected virtual void Awake()
    {
        m_gaugeImage = gameObject.GetComponentInNamedChild<SpriteRenderer>("GaugeSprite", false);
        m_tfm = m_gaugeImage.transform;
        m_defaultColor = m_gaugeImage.color;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public virtual void Initialize(int value, int max)
    {
        // The maximum has to be stored before UpdateGauge, because CalculateRatio divides by
        // m_max.
        m_max = max;

        UpdateGauge(value);
    }

    protected float CalculateRatio(int value)
    {
        float ratio = 0.0f;

        // A zero maximum, as before any Initialize call, draws the gauge full instead of dividing
        // by zero.
        if (m_max == 0)
        {
            ratio = 1.0f;
        }
        else
        {
            // Only the top is clamped: value 150 with max 100 gives 1.0, while a negative value
            // gives a negative scale.
            ratio = Mathf.Min(1.0f, (float)value / (float)m_max);
        }

        return ratio;
    }

    protected void SetGaugeRatio(float ratio)
    {
        m_tfm.localScale = new Vector2(ratio, 1.0f);
    }

    /// <summary>
    /// ゲージを更新
    /// </summary>
    public bool UpdateGauge(int value)
    {
        float ratio = CalculateRatio(value);

        SetGaugeRatio(ratio);

        // True once the clamped ratio reaches 1, for example value 100 or more with max 100.
        return ratio >= 1.0f;
    }
}
