/*
 * A list entry that wraps a Unity InputField. The constructor stores the placeholder comment, the
 * initial text and the input type. OnInitialize finds the child components and registers OnEndEdit
 * with the InputComponent, and Refresh applies the placeholder and the content type. Click locks
 * the owning ListWindow so its cursor ignores the arrow keys while typing, and OnEndEdit unlocks
 * it, so the two steps must stay paired.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UIElementクラス：入力要素
/// </summary>
public class InputUIElement : SimpleSelectUIElement {
	/// <summary>
	/// Mapped to an InputField content type in GetContentType, where SINGLE becomes Alphanumeric
	/// rather than a single-line setting.
	/// </summary>
	public enum InputType {
		STANDARD,		// 標準
		SINGLE,			// 1行
		PASSWORD,		// パスワード
	}

    private readonly string m_comment = "";							// 未入力時のコメント
    private readonly string m_defaultText = "";						// デフォルトテキスト
	private readonly InputUIElement.InputType m_type;				// 登録タイプ
    private Text m_inputDefaultText;                                // 入力前テキスト
	private InputField m_inputField;								// 入力フィールドUI

    public string InputText {
        get { return m_inputField.text; }
    }

	/// <summary> 上方向決定キー設定 </summary>
	public override bool IsUpSelect {
		// True makes ListWindow call Click on Enter key release instead of on press.
		get {
			return true;
		}
	}

	/// <summary> 選択可能状態かどうか </summary>
	public override bool CanSelect {
		// Always selectable, even when no select callback was given, which the base rule would
		// otherwise treat as unselectable.
		get {
			return true;
		}
	}

	/// <summary> プレハブパス </summary>
	public override string PrefabPath {
		get {
			return "Prefabs/UI/InputListElement";
		}
	}


	//======================================================================
	// 初期化
	//======================================================================
	/// <summary> コンストラクタ </summary>
	/// <param name="text">入力テキスト</param>
	/// <param name="comment">（未入力時）コメント</param>
	/// <param name="defaultText">（入力中に）デフォルトでチェックするテキスト</param>
	/// <param name="type">入力タイプ</param>
	public InputUIElement(string text, string comment, string defaultText, InputUIElement.InputType type, System.Action selectCallback = null) : base(text, selectCallback) {
        m_comment = comment;
		m_defaultText = defaultText;
		m_type = type;
	}

    /// <summary> 初期化 </summary>
    protected override void OnInitialize() {
        base.OnInitialize();
        m_inputDefaultText = m_gameObject.GetComponentInNamedChild<Text>("Placeholder");

        m_inputField = m_gameObject.GetComponentInChildren<InputField>();
        // The default text is set only here, so later Refresh calls do not overwrite what the user
        // typed.
        m_inputField.text = m_defaultText;
		m_gameObject.GetComponent<InputComponent>().RegisterCallback(OnEndEdit);
	}

	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 更新 </summary>
	public override void Refresh() {
        base.Refresh();
        m_inputDefaultText.text = m_comment;
		// The content type is reapplied on every Refresh, not only once at initialization.
		m_inputField.contentType = GetContentType();
	}

	/// <summary> 入力タイプのゲッター </summary>
	/// <returns>InputTypeに対応する 入力フィールドUIのタイプを返す</returns>
	InputField.ContentType GetContentType() {
		switch(m_type) {
		case InputType.STANDARD: return InputField.ContentType.Standard;
		case InputType.SINGLE: return InputField.ContentType.Alphanumeric;
		case InputType.PASSWORD:
			return InputField.ContentType.Password;
		// Any value outside the three listed falls back to Standard.
		default:
			return InputField.ContentType.Standard;
        }
    }

	/// <summary> 決定時に呼ばれる処理 </summary>
	public override void Click() {
		// The lock happens before the field is activated, so ListWindow stops moving the cursor
		// while text is entered; windows that are not a ListWindow are not locked.
		if(m_window is ListWindow) (m_window as ListWindow).Lock();
		m_inputField.ActivateInputField();
    }

    /// <summary> 入力終了時に呼ばれる処理 </summary>
	private void OnEndEdit(string text) {
        m_inputField.DeactivateInputField();
        // This is the only place the lock from Click is released.
        if(m_window is ListWindow) (m_window as ListWindow).Unlock();
    }
}
