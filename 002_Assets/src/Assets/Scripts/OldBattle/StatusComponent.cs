/*
 * Shows one chosen status of the unit held in UnitController.UnitComp as text and tints it by how
 * much is left. Awake caches the Text and its starting colour, and Update redraws every frame
 * while a unit and its status exist. GetStatus picks the status by m_statusType, and m_showType
 * chooses between current value, maximum, percentage or "value/max". SetColor then picks red,
 * yellow or the cached colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusComponent : MonoBehaviour
{
    // 情報切替フラグ
    [SerializeField]
    private ShowStatusType m_showType;

    // 表示するステータスの種類
    [SerializeField]
    private StatusType m_statusType = StatusType.LEVEL;

    private Text m_text;

    // 黄色と赤以外の色格納用
    private Color defaultColor;

    protected void Awake()
    {
        m_text = gameObject.GetComponent<Text>();
        // Read before any tint is applied, so it keeps the colour set on the Text in the scene and
        // SetColor can restore it.
        defaultColor = m_text.color;
    }

    protected void Update()
    {
        // With no current unit the text and colour keep whatever was last drawn.
        if (UnitController.UnitComp == null)
        {
            return;
        }

        var status = GetStatus();
        if (status == null)
        {
            return;
        }

        switch (m_showType)
        {
            case ShowStatusType.VALUE:
                {
                    m_text.text = status.Value.ToString();
                    break;
                }

            case ShowStatusType.MAX:
                {
                    m_text.text = status.Max.ToString();
                    break;
                }

            case ShowStatusType.RATIO:
                {
                    // The float cast avoids integer division; for example Value 45 and Max 60 give
                    // 75 and show "75.00%".
                    m_text.text = string.Format("{0:f2}", ((float)status.Value / status.Max * 100)) + "%";
                    break;
                }

            case ShowStatusType.VALUE_AND_MAX:
                {
                    m_text.text = status.Value.ToString() + "/" + status.Max;
                    break;
                }
        }

        // ステータスの色を変える（基本的にステータスの残りの割合で判断する）
        SetColor(status);
    }


    /// <summary>
    /// 情報を取得
    /// </summary>
    /// <returns>ユニットのステータス(引数に対応する値)</returns>
    private Status GetStatus()
    {
        var unitStatus = UnitController.UnitComp.UnitStatus;

        if (unitStatus != null)
        {
            // The status is looked up by m_statusType on every call, so this must be a type that
            // the unit's status table holds.
            return unitStatus.Status[m_statusType];
        }

        return null;
    }

    /// <summary>
    /// ステータスの色を割合に合わせて変える
    /// </summary>
    /// <param name="status">体力や経験値などの情報</param>
    private void SetColor(Status status)
    {
        // Only LEVEL, HP and AMMO change the colour; for any other type the colour set earlier
        // stays.
        switch (m_statusType)
        {
            case StatusType.LEVEL:
            case StatusType.HP:
                // Thresholds scale with Max: at Max 100, values up to 10 are red, 11 to 50 yellow,
                // and higher values use the cached colour.
                if (status.Value <= status.Max * 0.1f) // 現在値が最大値の1割以下になったら
                {
                    m_text.color = Color.red;
                }
                else if (status.Value <= status.Max * 0.5f) // 現在値が最大値の5割以下になったら
                {
                    m_text.color = Color.yellow;
                }
                else
                {
                    m_text.color = defaultColor;
                }
                break;

            case StatusType.AMMO:
                // Ammo uses fixed counts rather than a share of Max, so 25 rounds show yellow
                // whatever the magazine size.
                if (status.Value <= 10) // 現在値が10以下になったら
                {
                    m_text.color = Color.red;
                }
                else if (status.Value <= 30) // 現在値が30以下になったら
                {
                    m_text.color = Color.yellow;
                }
                else
                {
                    m_text.color = defaultColor;
                }
                break;
        }
    }
}
