/*
 * Shows one damage or heal number on a child TextMesh, colored by its kind, then moves it upward
 * at a fixed speed and destroys its object after one second.
 */
using UnityEngine;

/// <summary>
/// ダメージの値を表示して、浮かせてから消します.
/// </summary>
public class DamageComponent : MonoBehaviour
{
    /// <summary>表示する時間(秒).</summary>
    private const float SHOW_TIME = 1.0f;

    /// <summary>浮く速さ.</summary>
    private const float RISE_SPEED = 0.5f;

    /// <summary>表示してからの時間.</summary>
    private float m_time;

    /// <summary>
    /// 表示を始めます.
    /// </summary>
    /// <param name="value">値.</param>
    /// <param name="type">種類.</param>
    /// <param name="colorValue">ダメージの重さ(0～1). 重いほど赤くなります.</param>
    /// <param name="isCritical">クリティカルかどうか.</param>
    public void Initialize(int value, DamageType type, float colorValue, bool isCritical)
    {
        var text = gameObject.GetComponentInChildren<TextMesh>();
        // Only DamageType.Miss shows MISS; every other type shows the number.
        text.text = (type == DamageType.Miss) ? "MISS" : value.ToString();

        // Heal takes precedence over critical, and a miss still goes through the color branches.
        if (type == DamageType.HEAL_HP)
        {
            text.color = Color.green;
        }
        else if (isCritical)
        {
            text.color = Color.yellow;
        }
        else
        {
            // White shades toward red as colorValue grows: 0 gives (1,1,1), 0.5 gives (1,0.5,0.5),
            // and 1 gives (1,0,0).
            text.color = new Color(1, 1 - colorValue, 1 - colorValue);
        }
    }

    /// <summary>
    /// 浮かせて、時間が来たら消します.
    /// </summary>
    protected void Update()
    {
        m_time += Time.deltaTime;
        var pos = transform.localPosition;
        // Rises RISE_SPEED units per second in local space, so it climbs about 0.5 units over its
        // one-second life.
        pos.y += RISE_SPEED * Time.deltaTime;
        transform.localPosition = pos;

        if (m_time >= SHOW_TIME)
        {
            GameObject.DestroyImmediate(gameObject);
        }
    }
}
