using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 選択UI要素の基準クラス（ジェネリック共通型のコンテナは作れないため、ベースを作成） </summary>
public abstract class SelectUIElementBase : UIElement {
	//======================================================================
	// 初期化
	//======================================================================
	/// <summary> コンストラクタ </summary>
	protected SelectUIElementBase() {
	}
}

/// <summary> 選択UI要素 </summary>
public abstract class SelectUIElement<T> : SelectUIElementBase {
	/// <summary>
	/// Set only by the constructors. The parameterless constructor leaves it as default(T) with
	/// both callbacks null.
	/// </summary>
	protected readonly T m_data;                                    // 要素として持つデータ
	private readonly System.Action m_selectCallback;                // 決定時に実行する処理
	private readonly System.Action<T> m_selectCallbackArgs;         // m_data を引数として持つ、決定時に実行する処理

	/// <summary> データアクセサ </summary>
	public T Data{
		get { return m_data; }
	}

	/// <summary> 上方向決定キー設定 </summary>
	public override bool IsUpSelect {
		get {
			return false;
		}
	}

	/// <summary> 選択可能状態かどうか </summary>
	public override bool CanSelect {
		get {
			// Selectable only when a callback was supplied, so passing a null callback leaves the
			// element inert.
			return m_selectCallback != null || m_selectCallbackArgs != null; 
		}
	}

	//======================================================================
	// 初期化
	//======================================================================
	/// <summary> コンストラクタ </summary>
	public SelectUIElement() {
	}

	/// <summary> コンストラクタ </summary>
	/// <param name="data">表示データ</param>
	/// <param name="selectCallback">決定時に実行する処理</param>
	public SelectUIElement(T data, System.Action selectCallback) {
		m_data = data;
		// Each constructor sets just one of the two callbacks, so at most one of them runs in
		// ExecuteCallback.
		m_selectCallback = selectCallback;
	}

	/// <summary> コンストラクタ </summary>
	/// <param name="data">表示データ</param>
	/// <param name="selectCallback">決定時に実行する処理（データを引数として持つ）</param>
	public SelectUIElement(T data, System.Action<T> selectCallback) {
		m_data = data;
		m_selectCallbackArgs = selectCallback;
	}

	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 決定時に呼ばれる処理 </summary>
	public override void Click() {
		ExecuteCallback();
	}

	/// <summary> 実行可能なコールバック処理を実行 </summary>
	void ExecuteCallback() {
		if(m_selectCallback != null) m_selectCallback();
		// The action overload receives m_data, the value fixed at construction.
		if(m_selectCallbackArgs != null) m_selectCallbackArgs(m_data);
	}
}
