/*
 * Ability list whose rows are SelectAbilityComponent instances built from a fixed prefab; once a
 * details area is set up, moving the selection fills it with the highlighted ability's name, AP
 * cost and description.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityListComponent : SelectListComponent<AbilityView, SelectAbilityComponent>
{
    protected override string DefaultElementPrefabPath
    {
        get
        {
            return "Prefabs/UI/Battle/AbilityListElement";
        }
    }

    /// <summary>
    /// Stays false until InitializeDetailsArea runs, so lists without a details panel ignore index
    /// changes.
    /// </summary>
    bool m_isUpdateDetailsArea;
    Text m_abilityNameText;
    Text m_abilityResourceText;
    Text m_abilityDetailsText;
    protected override void OnCreatedElement(SelectAbilityComponent elemComp, AbilityView elem)
    {
        elemComp.UpdateView(elem);
    }

    public void InitializeDetailsArea(GameObject detailsParent)
    {
        m_isUpdateDetailsArea = true;
        m_abilityNameText = detailsParent.GetComponentInNamedChild<Text>("AbilityNameText");
        m_abilityResourceText = detailsParent.GetComponentInNamedChild<Text>("NeedResourceText");
        m_abilityDetailsText = detailsParent.GetComponentInNamedChild<Text>("DetailsText");
    }

    protected override void OnChangeIndex(int index)
    {
        if (m_isUpdateDetailsArea == false) { return; }

        var elem = m_elems[index];
        m_abilityNameText.text = elem.Name;
        m_abilityResourceText.text = elem.NeedAp + " AP";
        // The description comes from the ABILITY notes, keyed by the ability's Id.
        m_abilityDetailsText.text = DetailNoteList.Instance.GetByType(DetailNoteType.ABILITY).GetById(elem.Id).Details;
    }
}
