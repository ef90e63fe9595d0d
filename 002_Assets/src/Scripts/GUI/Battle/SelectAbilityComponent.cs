/*
 * Displays one ability as a selectable list row, writing its name and AP cost into named child
 * Text objects.
 */
using UnityEngine;
using Client;
using UnityEngine.UI;

public class SelectAbilityComponent : SelectElementComponent<AbilityView>
{
    Text m_mainText;
    public override Text MainText { get { return m_mainText; } }

    protected override void OnAwake()
    {
        base.OnAwake();

        m_mainText = gameObject.GetComponentInNamedChild<Text>("NameText");
    }

    public override void UpdateView(AbilityView elem)
    {
        MainText.text = elem.Name;
        // The resource text is looked up by name on every call rather than cached in OnAwake.
        this.gameObject.GetComponentInNamedChild<Text>("ResourceText").text = elem.NeedAp + " AP";
    }
}
