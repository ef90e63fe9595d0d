/*
 * Shows the controlled unit's X/Y position in the Text on this object each frame, skipping frames
 * that have no unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class PositionComponent : MonoBehaviour
{
    private Text m_positionText;

    protected void Awake()
    {
        m_positionText = gameObject.GetComponent<Text>();
    }

    protected void Update()
    {
        if (UnitController.UnitComp == null)
        {
            return;
        }
        m_positionText.text = "POS: " + UnitController.UnitComp.X + "/" + UnitController.UnitComp.Y;
    }
}
