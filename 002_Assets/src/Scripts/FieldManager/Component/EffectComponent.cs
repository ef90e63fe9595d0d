/*
 * Keeps every live effect in one static list, adding each in Awake and removing it in OnDestroy,
 * so that DestroyAll can clear them together. Each frame, an effect copies its target's world
 * position. A non-looping effect destroys itself once m_time seconds have built up; looping
 * effects stay until PreDestroy or DestroyAll.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// エフェクト. 対象についていき、ループしないものは時間が来たら消えます.
/// </summary>
public class EffectComponent : MonoBehaviour
{
    /// <summary>生きているエフェクト.</summary>
    private static readonly List<EffectComponent> EFFECTS = new List<EffectComponent>();

    /// <summary>ループするかどうか. ループするものは消されるまで残ります.</summary>
    [SerializeField]
    private bool m_isLoop = false;

    /// <summary>表示する時間(秒). ループしないもの用.</summary>
    [SerializeField]
    private float m_time = 1.0f;

    /// <summary>ついていく対象.</summary>
    private Transform m_target;

    /// <summary>表示してからの時間.</summary>
    private float m_elapsed;

    /// <summary>ループするかどうか.</summary>
    public bool IsLoop
    {
        get { return m_isLoop; }
    }

    /// <summary>
    /// 全部のエフェクトを消します.
    /// </summary>
    public static void DestroyAll()
    {
        // Iterates a copy, because PreDestroy destroys at once and OnDestroy then removes the
        // effect from EFFECTS, which would change the list during the loop.
        foreach (var effect in EFFECTS.ToArray())
        {
            effect.PreDestroy();
        }
    }

    /// <summary>
    /// ついていく対象を決めます.
    /// </summary>
    public void SetTarget(Transform target)
    {
        m_target = target;
    }

    /// <summary>
    /// エフェクトを消します.
    /// </summary>
    public void PreDestroy()
    {
        GameObject.DestroyImmediate(gameObject);
    }

    protected void Awake()
    {
        EFFECTS.Add(this);
    }

    protected void Update()
    {
        // A destroyed target compares equal to null in Unity, so the effect stops following it and
        // stays where it was.
        if (m_target != null)
        {
            transform.position = m_target.position;
        }

        m_elapsed += Time.deltaTime;
        // With the defaults (m_isLoop false, m_time 1.0), the effect is destroyed on the first
        // frame at which a total of one second has built up.
        if (!m_isLoop && m_elapsed >= m_time)
        {
            PreDestroy();
        }
    }

    protected void OnDestroy()
    {
        EFFECTS.Remove(this);
    }
}
