/*
 * Animates an HP bar. Initialize snaps the bar to the current HP ratio. UpdateGaugeDelayed only
 * sets a target, and FixedUpdate eases toward it. While the bar moves, a loss sprite covers the
 * gap between the old and new values, and the bar itself shows the lower of the two. The bar's
 * colour follows a quadratic Bézier from RED_V through ADJUSTED_ORANGE_V to GREEN_V, chosen by the
 * ratio. With IsAutoHiding set, a settled full bar waits, then fades all four sprites and
 * deactivates.
 */
using UnityEngine;

public class UnitHpGaugeComponent : UnitGaugeComponent
{
    private static readonly Vector3 RED_V = new Vector3(1.0f, 0.8f, 0.0f);
    private static readonly Color RED = new Color(RED_V.x, RED_V.y, RED_V.z);
    private static readonly Vector3 ORANGE_V = new Vector3(0.72f, 1.0f, 0f);
    private static readonly Vector3 GREEN_V = new Vector3(0.0f, 1.0f, 0.0f);
    /// <summary>
    /// Used as the control point of the Bézier curve in GetColor.
    /// </summary>
    private static readonly Vector3 ADJUSTED_ORANGE_V = InterpolateUtils.GetAdjustedBezierMidpoint(RED_V, ORANGE_V, GREEN_V);

    private SpriteRenderer m_frameImage;
    private SpriteRenderer m_backgroundImage;
    private SpriteRenderer m_lossImage;
    private Transform m_lossTfm;

    private GameObject m_lossGameObject;

    private float m_targetRatio = 1.0f;
    private float m_ratio = 1.0f;

    public bool IsAutoHiding { get; set; }

    /// <summary>
    /// Counts down fixed steps for a settled full bar before fading starts. Any movement resets it
    /// to 20.
    /// </summary>
    private int m_hidingCounter = 20;


    protected override void Awake()
    {
        base.Awake();
        m_frameImage = gameObject.GetComponentInNamedChild<SpriteRenderer>("Frame", true);
        m_backgroundImage = gameObject.GetComponentInNamedChild<SpriteRenderer>("Background", true);
        m_lossImage = gameObject.GetComponentInNamedChild<SpriteRenderer>("LossSprite", true);
        m_lossTfm = m_lossImage.transform;
        m_lossGameObject = m_lossImage.gameObject;

        IsAutoHiding = false;
    }

    public override void Initialize(int hp, int maxHp)
    {
        base.Initialize(hp, maxHp);

        // Setting the target equal to the ratio means FixedUpdate has nothing to animate.
        m_ratio = CalculateRatio(hp);

        m_targetRatio = m_ratio;

        UpdateColor();

        gameObject.SetActive(true);
        SetAllColor(1.0f);
    }

    public void UpdateGaugeDelayed(int hp)
    {
        m_targetRatio = CalculateRatio(hp);

        // Reactivates the bar and restores full opacity, in case an auto-hide fade had hidden it.
        gameObject.SetActive(true);
        SetAllColor(1.0f);
    }

    private void SetColor(SpriteRenderer renderer, float alpha)
    {
        var color = renderer.color;
        color.a = alpha;
        renderer.color = color;
    }

    private void SetAllColor(float alpha)
    {
        SetColor(m_gaugeImage, alpha);
        SetColor(m_lossImage, alpha);
        SetColor(m_frameImage, alpha);
        SetColor(m_backgroundImage, alpha);
    }

    protected void FixedUpdate()
    {
        if (m_targetRatio == m_ratio)
        {
            if (IsAutoHiding)
            {
                // Only a full bar fades. A settled bar below full stays visible.
                if (m_ratio >= 1.0f)
                {
                    m_hidingCounter -= 1;

                    if (m_hidingCounter < 0)
                    {
                        m_hidingCounter = 0;

                        // Alpha drops by 0.02 each fixed step, so a fully opaque bar takes roughly
                        // 50 steps to deactivate.
                        var nextAlpha = m_gaugeImage.color.a - 0.02f;
                        if (nextAlpha < 0.0f)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            SetAllColor(nextAlpha);
                        }
                    }
                }
            }
            return;
        }
        else
        {
            m_hidingCounter = 20;
        }

        //目標地点に近づける。
        m_ratio += (m_targetRatio - m_ratio) * 0.1f;

        // Snapping when within 0.01 stops the easing from creeping on without ever reaching the
        // target.
        if (Mathf.Abs(m_targetRatio - m_ratio) < 0.01f)
        {
            m_ratio = m_targetRatio;
        }

        //減ったHPを表示する。
        if (m_targetRatio != m_ratio)
        {
            m_lossGameObject.SetActive(true);

            // Rising HP shows a white strip up to the target. Falling HP shows a red strip at the
            // old, larger ratio over the shrinking bar.
            if (m_targetRatio > m_ratio)
            {
                m_lossTfm.localScale = new Vector2(m_targetRatio, 1.0f);
                m_lossImage.color = Color.white;
            }
            else
            {
                m_lossTfm.localScale = new Vector2(m_ratio, 1.0f);
                m_lossImage.color = Color.red;
            }
        }
        else
        {
            m_lossGameObject.SetActive(false);
        }

        SetGaugeRatio(m_targetRatio > m_ratio ? m_ratio : m_targetRatio);
        UpdateColor();
    }

    /// <summary>
    /// 色の更新
    /// </summary>
    private void UpdateColor()
    {
        m_gaugeImage.color = GetColor(m_ratio);
    }

    private Color GetColor(float ratio)
    {
        // At 0.1 or below the colour is fixed at RED. Above that, (ratio - 0.1) * 1.11111 maps
        // 0.1..1 onto 0..1, so a ratio of 0.55 samples the curve at 0.5.
        if (ratio > 0.1f)
        {
            var v = InterpolateUtils.CalculateBezier(RED_V, ADJUSTED_ORANGE_V, GREEN_V, (ratio - 0.1f) * 1.11111f);
            return new Color(v.x, v.y, v.z);
        }
        else
        {
            return RED;
        }
    }
}
