/*
 * Steps a child SpriteRenderer through m_sprites, showing one sprite per m_animationTime
 * milliseconds as measured by TimeService.Now. In loop mode the index wraps back to 0. Otherwise
 * the renderer's object is deactivated as soon as the last sprite is assigned, and Update stops
 * changing frames.
 */
using UnityEngine;
using System;

public class TimeAnimationComponent : MonoBehaviour
{
    [SerializeField]
    private int m_animationTime = 1000;

    [SerializeField]
    private bool m_isLoop;

    [SerializeField]
    private Sprite[] m_sprites;

    private SpriteRenderer m_spriteRenderer;
    private DateTime? m_updateTime;

    private int m_index;

    protected void Awake()
    {
        m_spriteRenderer = gameObject.GetComponentInChildren<SpriteRenderer>();
    }

    protected void Update()
    {
        // Once a non-looping run has used every sprite, this guard keeps the index from reading
        // past the array.
        if (!m_isLoop && m_index >= m_sprites.Length) return;
        
        // The first sprite shows on the first Update because m_updateTime starts null. With 1000
        // ms and 3 looping sprites, frames change at about 0, 1 and 2 s and wrap at 3 s.
        if (!m_updateTime.HasValue || TimeService.Now - m_updateTime.Value >= TimeSpan.FromMilliseconds(m_animationTime))
        {
            m_spriteRenderer.sprite = m_sprites[m_index++];
            if (m_index >= m_sprites.Length)
            {
                if (m_isLoop)
                {
                    m_index = 0;
                }
                else
                {
                    m_spriteRenderer.gameObject.SetActive(false);
                }
            }
            m_updateTime = TimeService.Now;
        }    
    }
}
