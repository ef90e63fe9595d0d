/*
 * A numeric entry in a list. The label shows the name and the allowed range, and an integer-only
 * InputField holds the count. Click locks the owning ListWindow while the field is edited.
 * OnEndEdit parses the text, clamps it into [min, max], writes the clamped value back and unlocks
 * the window, so Count changes only when editing ends.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary> 数量選択要素 </summary>
public class SelectCountUIElement : SelectUIElement<int> {
	private readonly int m_min;     // 最小値
	private readonly int m_max;     // 最大値
	private InputField m_inputField;                                // 入力フィールド
	private Text m_mainText;                                        // テキスト
	private int m_count;                                            // 選択数
	public override string PrefabPath {                             // prefab 読み込み先アクセサ
		get { return "Prefabs/UI/InputListElement"; }
	}
	/// <summary>
	/// False makes ListWindow call Click on Enter press rather than release.
	/// </summary>
	public override bool IsUpSelect {								// 要素移動方法
		get { return false; }
	}
	/// <summary>
	/// Overridden because no callback reaches the base class, which would otherwise mark the entry
	/// unselectable.
	/// </summary>
	public override bool CanSelect {								// 選択可能か
		get { return true; }
	}
	public int Count {												// 数量アクセサ
		get { return m_count; }
	}
	private readonly string m_name = "";

	/// <summary> コンストラクタ </summary>
	/// <param name="name">表示名</param>
	/// <param name="min">最小値</param>
	/// <param name="max">最大値</param>
	/// <param name="defaultCount">初期数量</param>
	public SelectCountUIElement(string name, int min, int max, int defaultCount) {
		m_name = name;
		m_min = min;
		m_max = max;
		// The default count is stored unclamped; only values entered by the user are clamped.
		m_count = defaultCount;
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
		m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
		// The placeholder is emptied so an empty field shows nothing.
		m_gameObject.GetComponentInNamedChild<Text>("Placeholder").text = "";

		m_inputField = m_gameObject.GetComponentInChildren<InputField>();
		m_inputField.text = m_count.ToString();
		m_inputField.contentType = InputField.ContentType.IntegerNumber;
		m_gameObject.GetComponent<InputComponent>().RegisterCallback(OnEndEdit);
	}

	/// <summary> 更新 </summary>
	public override void Refresh() {
		m_mainText.text = m_name + "(" + m_min + "～" + m_max + ")";
	}

	/// <summary> 選択状態時の処理 </summary>
	public override void Activate() {
		m_mainText.color = Color.yellow;
	}

	/// <summary> 非選択状態時の処理 </summary>
	public override void Deactivate() {
		m_mainText.color = Color.white;
	}

	/// <summary> 決定時に呼ばれる処理 </summary>
	public override void Click() {
		if(m_window is ListWindow) (m_window as ListWindow).Lock();
		m_inputField.ActivateInputField();	// 入力開始
	}

	/// <summary> 入力終了時に呼ばれる処理 </summary>
	private void OnEndEdit(string text) {
		m_inputField.DeactivateInputField();
		if(m_window is ListWindow) (m_window as ListWindow).Unlock();
		int count;
		// A failed parse, such as empty or overflowing text, leaves count at 0 before clamping.
		// For example, with range 1–99, empty text becomes 1 and "150" becomes 99.
		int.TryParse(m_inputField.text, out count);
		m_count = Mathf.Clamp(count, m_min, m_max);
		// Writes the clamped value back so the field shows what Count actually holds.
		m_inputField.text = m_count.ToString();
	}
}
