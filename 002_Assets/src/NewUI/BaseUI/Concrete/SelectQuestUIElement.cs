/*
 * A list entry that shows a quest's title, yellow while active and white otherwise; the quest and
 * its selection callback are passed to the base class constructor.
 */
using System;
using UnityEngine.UI;

public class SelectQuestUIElement : SelectUIElement<QuestView>
{
    private Text m_mainText = null;

    public override string PrefabPath { get { return GUIPrefabPath.TEXT_LIST_ELEMENT; } }

    public SelectQuestUIElement(QuestView quest, Action<QuestView> selectCallback) : base(quest, selectCallback) { }

    protected override void OnInitialize()
    {
        m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
    }

    public override void Refresh()
    {
        // Needs OnInitialize to have found the ElementText child first.
        m_mainText.text = m_data.Title;
    }

    public override void Activate()
    {
        m_mainText.color = UnityEngine.Color.yellow;
    }

    public override void Deactivate()
    {
        m_mainText.color = UnityEngine.Color.white;
    }
}
