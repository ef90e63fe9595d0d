/*
 * Opens a hidden child InputField when Space is released and hands the entered text to
 * InputManager under m_inputType. Opening sets GameEnvironment.IsInput and raises ShowDialogCount,
 * and OnEndEdit reverses both, so each open must be paired with exactly one end-edit call.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// キー入力用コンポーネント
/// </summary>
public class InputHandler : MonoBehaviour
{
    [SerializeField]
    private InputType m_inputType;

    /// <summary>
    /// 入力コンポーネント
    /// </summary>
    private InputField m_inputField;

    /// <summary>
    /// 初期化
    /// </summary>
    protected void Awake()
    {
        m_inputField = this.gameObject.GetComponentInChildren<InputField>();
        m_inputField.gameObject.SetActive(false);
    }

    /// <summary>
    /// 入力終了時に呼び出されるメソッド
    /// </summary>
    public void OnEndEdit()
    {
        // Empty text is not forwarded, but the field is still cleared and closed below.
        if (m_inputField.text.Length > 0)
        {
            InputManager.Instance.OnInput(m_inputType, m_inputField.text);
        }

        m_inputField.text = "";
        m_inputField.gameObject.SetActive(false);

        GameEnvironment.IsInput = false;
        GameEnvironment.ShowDialogCount--;
    }

    /// <summary>
    /// アップデート
    /// </summary>
    protected void Update()
    {
        // While a dialog is shown outside the log menu, Space opens the field only if a unit
        // exists and is in battle mode.
        if (GameEnvironment.IsLogMenu == false && GameEnvironment.IsShowedDialog)
        {
            if (UnitController.UnitComp == null || UnitController.UnitComp.IsBattleMode == false) return;
        }

        //Spaceで開く
        if (Input.GetKeyUp(KeyCode.Space) && m_inputField.gameObject.activeSelf == false)
        {
            m_inputField.gameObject.SetActive(true);
            m_inputField.ActivateInputField();
            
            GameEnvironment.IsInput = true;
            GameEnvironment.ShowDialogCount++;
        }
    }
}
