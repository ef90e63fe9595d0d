/*
 * Writes the name of the item equipped at m_position on UnitController.UnitComp into a child Text,
 * re-reading it every frame. An equip entry whose item the inventory can't resolve shows "????"
 * and an empty slot shows "----". With no unit or no equips map, the text is left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipComponent : MonoBehaviour
{
    [SerializeField]
    private EquipPosition m_position;

    public EquipPosition Position
    {
        get { return m_position; }
    }

    private Text m_text;


    protected void Awake()
    {
        m_text = this.gameObject.GetComponentInChildren<Text>();
    }

    protected void Update()
    {
        var unit = UnitController.UnitComp;
        if (unit == null) return;

        var equips = unit.Equips;
        if (equips == null) return;

        if (equips.ContainsKey(m_position))
        {
            var item = unit.Inventory.GetItem(equips[m_position]);
            if (item != null)
            {
                m_text.text = item.Name;
            }
            else
            {
                m_text.text = "????";
            }
        }
        else
        {
            m_text.text = "----";
        }
    }

    public void SetEquipPosition(EquipPosition pos)
    {
        m_position = pos;
    }
}
