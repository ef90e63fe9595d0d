/*
 * A list entry that shows a unit's name and hit points and redraws them on every Update, so the
 * text follows the unit's current HP for as long as the entry exists. It registers itself with an
 * UpdateComponent on its GameObject and turns yellow while active.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SelectUnitUIElement : SelectUIElement<UnitComponent>, HasUpdate
{
    private Text m_mainText = null;
    private Text m_subText = null;

    public override string PrefabPath { get { return GUIPrefabPath.PAIR_UI_ELEMENT; } }

    public SelectUnitUIElement(UnitComponent unit, Action<UnitComponent> selectCallback) : base(unit, selectCallback) { }

    protected override void OnInitialize()
    {
        m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
        m_subText = m_gameObject.GetComponentInNamedChild<Text>("SubText");
        m_gameObject.AddComponent<UpdateComponent>().Initialize(this);
    }

    public override void Refresh()
    {
        m_mainText.text = m_data.Name;
        // A max HP of zero or less shows ????; a unit with 30 of 50 shows HP: 30 / 50.
        if (m_data.SimpleMaxHp > 0)
        {
            m_subText.text = "HP: " + m_data.SimpleHp + " / " + m_data.SimpleMaxHp;
        }
        else
        {
            m_subText.text = "????";
        }

    }

    public override void Activate()
    {
        m_mainText.color = Color.yellow;
    }

    public override void Deactivate()
    {
        m_mainText.color = Color.white;
    }

    public void Update()
    {
        Refresh();
    }
}
