/*
 * Scales a child image named "GaugeImage" horizontally to show one status of a unit as a fill
 * ratio. The unit comes from SetOwner, or, when isAnyUnit is false, from UnitController.UnitComp.
 * Update then redraws the gauge each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusGaugeComponent : MonoBehaviour
{
    [SerializeField]
    bool isAnyUnit;

    // 表示するステータスの種類
    [SerializeField]
    private StatusType m_statusType = StatusType.LEVEL;

    private UnitComponent owner;

    private Image m_gaugeImage;
    private Transform m_gaugeTfm;

    protected void Awake()
    {
        m_gaugeImage = gameObject.GetComponentInNamedChild<Image>("GaugeImage", false);
        m_gaugeTfm = m_gaugeImage.transform;
    }

    public void SetOwner(UnitComponent unit)
    {
        if (unit == null)
        {
            return;
        }

        owner = unit;
    }

    protected void Update()
    {
        if (owner == null)
        {
            // The frame that binds the owner returns early, so the gauge first redraws on the next
            // frame; with isAnyUnit set it waits for an outside SetOwner call.
            if (!isAnyUnit)
            {
                SetOwner(UnitController.UnitComp);
            }
            return;
        }

        var status = GetStatus();
        if (status == null)
        {
            return;
        }

        // 割合
        float ratio = (float)status.Value / (float)status.Max;

        // The ratio is not clamped: Value 30 and Max 120 give an x scale of 0.25.
        m_gaugeTfm.localScale = new Vector2(ratio, 1.0f);
    }

    private Status GetStatus()
    {
        var unitStatus = owner.UnitStatus;

        if (unitStatus != null)
        {
            return unitStatus.Status[m_statusType];
        }

        return null;
    }
}
