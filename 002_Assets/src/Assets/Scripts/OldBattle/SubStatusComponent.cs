/*
 * Writes one integer sub-status of UnitController.UnitComp, chosen by m_statusType, into the
 * attached Text every frame while a current unit exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubStatusComponent : MonoBehaviour
{
    // 表示するステータスの種類
    [SerializeField]
    private SubStatusType m_statusType;

    private Text m_text;

    protected void Awake()
    {
        m_text = gameObject.GetComponent<Text>();
    }

    protected void Update()
    {
        if (UnitController.UnitComp == null)
        {
            return;
        }
        m_text.text = GetSubStatus().ToString();
    }


    /// <summary>
    /// 情報を取得
    /// </summary>
    /// <returns>サブステータス</returns>
    private int GetSubStatus()
    {
        var unitSubStatus = UnitController.UnitComp.SubStatus;

        if (unitSubStatus != null)
        {
            return unitSubStatus[m_statusType];
        }

        // With no sub-status table the text shows "0" rather than keeping the old value.
        return 0;
    }
}
