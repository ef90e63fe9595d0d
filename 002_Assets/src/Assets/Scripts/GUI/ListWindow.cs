/*
 * A window holding a vertical list of UI elements that handles cursor movement, scrolling, Enter
 * and Select keys, and element reordering each frame. Callers Add elements, CreateElement
 * instantiates them, and then each Update moves m_selectIndex, wraps it at both ends, swaps the
 * active element and scrolls the visible range [m_head, m_tail) through UpdateRange. m_selectIndex
 * indexes the selectable subset from SelectElems, not m_elems, so unselectable entries are skipped
 * by the cursor but still take up height. Lock and Unlock let an element, such as an input field,
 * freeze the arrow keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// リストを持つウィンドウ
/// </summary>
public class ListWindow : Window {
	private const int HOLD_START_SPAN = 500;	// 未使用中にカーソルを動かした後の処理が始まるまでのミリ秒
	private const int HOLD_MOVE_SPAN = 100;		// 使用中にカーソルを動かしてから１つ次のを見るまでのミリ秒
	private readonly int m_limit;				// 1度に表示できる最大数
	private List<UIElement> m_elems;            // 要素
	private bool isUpdated;                     // インスタンス化時に Update が呼ばれた場合、OnEnable が呼ばれず要素が不完全になるため、その対策
	private int m_selectIndex;                  // 選択している要素の位置
	private DateTime? m_holdTime;               // カーソルを長押ししていた場合、要素送りをする感覚を開けるために使用（移動している間は変わらない）
	private int m_holdValue;                    // 送り方向
	private bool m_holded;                      // カーソルが長押しされ始めたかのフラグ
	private bool m_locked;                      // キー押下を捕らえるかどうかのフラグ
	private int m_head;                         // 表示される要素の先頭
	private int m_tail;                         // 表示される要素の末端
	private bool m_moving;                      // 要素の移動中かどうか
	private bool m_lastFlashing;                // 点滅中かどうか
	private int m_moveStartIndex = -1;          // 移動前の場所
	private Action<int, int> m_moveElementObservers;        // 要素移動時に登録された監視処理
	/// <summary>
	/// Starts as an empty lambda so it can be invoked without a null check. By contrast,
	/// m_moveElementObservers stays null until set, and being set is what enables the Select-key
	/// move mode.
	/// </summary>
	private Action<UIElement> m_changeIndexObservers = a => {};   // カーソル移動時に登録された監視処理

	/// <summary> 選択可能要素リストへのアクセサ </summary>
	public UIElement[] SelectElems {
		// Filtered again on every access, so the array reflects each element's current CanSelect.
		get { return m_elems.Where(elem => elem.CanSelect).ToArray(); }
	}
	
    //======================================================================
    // 初期化
    //======================================================================
	/// <summary> コンストラクタ </summary>
	/// <param name="title">ウィンドウのタイトル</param>
	/// <param name="w">ウィンドウの横幅</param>
	/// <param name="h">ウィンドウの縦幅</param>
	/// <param name="limit">ウィンドウ内に表示できるリストの数</param>
    public ListWindow(string title, int w, int h, int limit = int.MaxValue) : base(title, w, h) {
        m_elems = new List<UIElement>();
		m_limit = limit;
		m_head = 0;
		m_tail = m_head + m_limit;
    }

    /// <summary> 要素生成 </summary>
    /// <param name="parent">子オブジェクトとして生成するゲームオブジェクト</param>
	public override void CreateElement(GameObject parent){
        // Clearing the flag forces the next Update to activate the selected element and lay out
        // the range even if the cursor did not move.
        isUpdated = false;
        // With no selectable elements, Mathf.Clamp(x, 0, -1) yields -1; Update returns before that
        // index is used.
        m_selectIndex = Mathf.Clamp(m_selectIndex, 0, SelectElems.Count() - 1);

		// 初期位置fを元に、要素を並べていく
		float posY = 0;
		foreach (UIElement elem in m_elems){
			// 要素生成
			GameObject elemObj = ResourceLoader.CreateObject(elem.PrefabPath, false);
			elemObj.SetParent(parent);

			// RectTransform 取得、要素の高さを取得
			RectTransform rt = elemObj.transform as RectTransform;
			rt.anchoredPosition = new Vector2(0, -posY);
			float height = rt.sizeDelta.y;
            // Setting the x delta to 0 makes the width equal the span between the anchors while
            // keeping the prefab's height.
            rt.sizeDelta = new Vector2(0, height);

            // 登録
			elem.Initialize(this, elemObj);
            elem.Refresh();
			// Selectable entries start hidden, and UpdateRange on the first Update shows and
			// positions those inside the visible range. Unselectable ones stay where they were
			// placed.
			if(elem.CanSelect){
				elem.Hide();
			}

			// 位置を進める
			posY += height;
		}
	}

    //======================================================================
    // 処理
    //======================================================================
	/// <summary> 処理 </summary>
	public override void Update(){
		ExecuteUpdateObservers();

		UIElement[] selectElems = SelectElems;
		// With nothing selectable, only the update observers run, and isUpdated is still set.
		if(selectElems == null || selectElems.Count() <= 0){
			isUpdated = true;
			return;
		}

		// カーソル移動
		int lastIndex = m_selectIndex;
		// Lock freezes only the arrow keys; the Enter and Select handling below still runs.
		if(!m_locked){
			MoveCursor();
		}

		// 循環処理（先頭で上に動かしたら末端に・末端で下に動かしたら先頭に移動）
		if(m_selectIndex < 0){
			SelectTail();
		} else if(m_selectIndex >= selectElems.Count()){
			SelectHead();
		}

		// カーソル移動処理
		if(lastIndex != m_selectIndex || !isUpdated){
			if(m_moving){
				selectElems[lastIndex].Show();
			}
			selectElems[lastIndex].Deactivate();
			selectElems[m_selectIndex].Activate();
			UpdateRange();

			m_changeIndexObservers(selectElems[m_selectIndex]);
		}
		
		// 決定キー押下
		if(!m_holded) {
			// && binds tighter than ||. IsUpSelect elements fire on Enter release, and all others
			// fire on Enter press.
			if(selectElems[m_selectIndex].IsUpSelect && Input.GetKeyUp(KeyConfig.ENTER)
				|| !selectElems[m_selectIndex].IsUpSelect && Input.GetKeyDown(KeyConfig.ENTER)) {
				// Enter during a move ends it, reports the start and end indices (both in
				// SelectElems order) to the move observer, and returns before the flash step.
				if(m_moving) {
					selectElems[m_selectIndex].Show();
					m_moving = false;
					m_moveElementObservers(m_moveStartIndex, m_selectIndex);
					return;
				} else {
					SoundManager.Instance.PlaySE(Sound.SE.PROCESS);
					selectElems[m_selectIndex].Click();
				}

			} else if(m_moveElementObservers != null && Input.GetKeyUp(KeyConfig.SELECT)) {
				m_moveStartIndex = m_selectIndex;
				m_moving = true;
				m_lastFlashing = true;
			}
		}

		// 要素移動中
		if(m_moving) {
			// Toggles every third of a second. For example, Time.time 0.5 gives 1, which is odd,
			// so false; 0.7 gives 2, so true.
			bool flash = (((int)(Time.time * 3f)) & 1) == 0;
			if(flash != m_lastFlashing) {
				// SetActive is called only when the flash state changes, not every frame.
				selectElems[m_moveStartIndex].SetActive(flash);
				m_lastFlashing = flash;
			}
		}
		
        isUpdated = true; // 初回チェック
	}

	/// <summary> 表示範囲の更新 </summary>
	void UpdateRange() {
		// Scrolls by at most one row per call, which matches single cursor steps. Wrapping jumps
		// reset the range through SelectHead or SelectTail first.
		if(m_selectIndex >= m_tail) {
			m_head++;
		} else if(m_selectIndex < m_head) {
			m_head--;
		}
		m_tail = m_head + m_limit;

		float posY = 0;
		int index = 0;
		// Unselectable elements are neither moved nor hidden here, but their height still pushes
		// down the visible entries after them.
		for(int i = 0; i < m_elems.Count(); ++i) {
			UIElement elem = m_elems[i];
			if(elem.CanSelect) {
				if(index >= m_head && index < m_tail) {
					elem.UpdatePosition(0, posY);
					posY += elem.GetHeight();
					elem.Show();
				} else {
					elem.Hide();
				}
				index++;
			} else {
				posY += elem.GetHeight();
			}
		}
	}

	/// <summary> 上下キーによる選択アイテムの移動 </summary>
	void MoveCursor() {
		// The first press moves one step at once and records the time, which starts the repeat
		// timer.
		if(!m_holdTime.HasValue) {
			if(Input.GetKeyDown(KeyCode.DownArrow)) {
				m_holdValue = 1;
			} else if(Input.GetKeyDown(KeyCode.UpArrow)) {
				m_holdValue = -1;
			}
			// m_holdValue is 0 unless an arrow was pressed this frame or is still being held, so
			// idle frames change nothing.
			if(m_holdValue != 0) {
				m_selectIndex += m_holdValue;
				m_holdTime = System.DateTime.Now;
			}

		} else {
			// Releasing either arrow ends the hold and resets the repeat state.
			if(Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.UpArrow)) {
				m_holdValue = 0;
				m_holdTime = null;
				m_holded = false;
				return;
			}
			// The first repeat waits 500 ms, and later repeats 100 ms each. For example, holding
			// Down for 800 ms moves at press, then at about 500, 600, 700 and 800 ms.
			TimeSpan holdSpan = System.TimeSpan.FromMilliseconds(m_holded ? HOLD_MOVE_SPAN : HOLD_START_SPAN);
			TimeSpan? diff = System.DateTime.Now - m_holdTime;
			if(diff >= holdSpan) {
				m_selectIndex += m_holdValue;
				m_holdTime = System.DateTime.Now;
				m_holded = true;
			}
		}
	}

    /// <summary> 選択可能アイテムの先頭を選択 </summary>
	void SelectHead(){
		m_selectIndex = 0;
		m_head = 0;
		m_tail = m_head + m_limit;
	}

    /// <summary> 選択可能アイテムの末尾を選択 </summary>
	void SelectTail(){
		int count = SelectElems.Count();
		m_selectIndex = count - 1;
		// Sets the head one row early, and UpdateRange corrects it. For example, with limit 5 and
		// 10 selectable elements, head is 4 and tail is 9; index 9 is not below the tail, so
		// UpdateRange raises head to 5 and tail to 10, showing indices 5 to 9.
		m_head = count- m_limit - 1;
		m_tail = m_head + m_limit;
	}
	
    /// <summary> 登録要素削除 </summary>
    public void Clear(){
		foreach(UIElement elem in m_elems){
			// The element objects are destroyed at once and the list is emptied, but m_selectIndex
			// and the scroll range keep their values.
			GameObject.DestroyImmediate(elem.GameObject);
		}
        m_elems.Clear();
    }

	/// <summary> 要素追加 </summary> 
	public ListWindow Add(UIElement elem){
        m_elems.Add(elem);
		// Returns the window so calls to Add can be chained.
		return this;
    }

	/// <summary> ロック </summary> 
	public void Lock(){
		m_locked = true;
	}

	/// <summary> ロック解除 </summary> 
	public void Unlock(){
		m_locked = false;
	}

	/// <summary> カーソル移動時のオブザーバ登録 </summary>
	/// <param name="callback">移動時に実行される処理</param>
	public void RegisterChangeIndexObserver(Action<UIElement> callback){
		m_changeIndexObservers += callback;
	}

	/// <summary> 登録解除 </summary>
	public void UnregisterChangeIndexObserver(Action<UIElement> callback){
		m_changeIndexObservers -= callback;
	}

	/// <summary> 登録している処理を実行 </summary>
	public void ExecuteChangeIndexObservers() {
		// Lets callers push the current selection to the observers without moving the cursor.
		m_changeIndexObservers(SelectElems[m_selectIndex]);
	}

	/// <summary> 要素移動時Obs登録 </summary>
	public void SetMoveElementObserver(Action<int, int> callback) {
		// Replaces any earlier observer rather than adding to it, and setting one enables moving
		// elements with the Select key.
		m_moveElementObservers = callback;
	}

	/// <summary> 更新 </summary>
	public override void Refresh() {
		// リスト移動に関する変数初期化
		m_holdValue = 0;
		m_holdTime = null;
		m_holded = false;

		foreach(UIElement elem in m_elems) {
			elem.Refresh();
		}
	}
}
