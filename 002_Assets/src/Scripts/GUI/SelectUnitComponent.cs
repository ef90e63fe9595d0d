/*
 * List row showing a unit's name and, in battle for player units, its current and max HP; the text
 * is redrawn each frame only when either value changes.
 */
using UnityEngine;

public class SelectUnitComponent : SelectElementComponent<UnitComponent>
{
    /// <summary>
    /// Both hold -1 until the first Refresh records real values.
    /// </summary>
    int m_lastHp = -1;
    int m_lastMaxHp = -1;
    public bool IsBattle { get; set; }

    UnitComponent m_elem;
    public override void UpdateView(UnitComponent elem)
    {
        m_elem = elem;

        Refresh();
    }

    protected void Update()
    {
        if (m_elem == null) { return; }

        if (IsBattle)
        {
            if (m_elem.UnitType == UnitType.PLAYER)
            {
                // Comparing with the cached values avoids rewriting the text every frame.
                if (m_elem.SimpleHp != m_lastHp || m_elem.SimpleMaxHp != m_lastMaxHp)
                {
                    Refresh();
                }
            }
        }
    }

    void Refresh()
    {
        MainText.text = m_elem.Name;

        if (IsBattle)
        {
            if (m_elem.UnitType == UnitType.PLAYER)
            {
                m_lastHp = m_elem.SimpleHp;
                m_lastMaxHp = m_elem.SimpleMaxHp;
                MainText.text += " (" + m_elem.SimpleHp + "/" + m_elem.SimpleMaxHp + ")";
            }
        }
    }
}
