/*
 * Drives a vertical selection list that is worked from the keyboard. Create builds one row per
 * target from a prefab loaded by path, and CreateByDefault instead gathers the row components that
 * already exist among the children. Each frame, Update reads the up and down keys, wraps the
 * index, moves the highlight through Enter and runs the callback when the confirm key is used.
 * Subclasses supply the prefab path and fill each new row in OnCreatedElement. When m_showCount is
 * positive, only a window of rows starting at m_offset stays active. A select key can start swap
 * mode, which hands the start and end indices to EndSelectAction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// リストの要素
/// </summary>
/// <typeparam name="T">表示用のClass</typeparam>
/// <typeparam name="U">ISelectElementを継承したComponentのClass</typeparam>
public abstract class SelectListComponent<T, U> : MonoBehaviour where U : Component, ISelectElement
{
    /// <summary>
    /// When true, Awake destroys every child, so CreateByDefault called afterwards has no child
    /// rows to gather.
    /// </summary>
    [SerializeField]
    private bool m_deleteSample = true; // テンプレート削除フラグ

    // 表示する要素の数
    [SerializeField]
    private int m_showCount;

    /// <summary>
    /// 現在の選択Index
    /// </summary>
    public int Index { get; private set; }

    /// <summary>
    /// ロック中か
    /// </summary>
    public bool IsLock { get; set; }

    /// <summary>
    ///  キーを離したパターンか
    /// </summary>
    public bool IsKeyUp { get; set; }

    /// <summary>
    /// 選択可能か
    /// </summary>
    public bool CanEnter 
    {
        get
        {
            return m_canEnter;
        }
        set
        {
            m_canEnter = value;
        }
    }

    /// <summary>
    /// ISelectElementを継承したComponentのリスト
    /// </summary>
    protected List<ISelectElement> m_elemComps;

    // 表示用要素のリスト
    protected List<T> m_elems;

    // 選択後のコールバック
    protected Action<int> m_callback;

    // 選択完了かつ自身の子オブジェクトのため選択が重複する問題回避
    private bool m_canEnter;

    // リストの描画オフセット
    private int m_offset;

    // ホールド開始時刻
    private DateTime? m_holdTime;

    // ホールド時の加速中か
    private bool m_isHold;

    // 選択終了時に実行するアクション
    public Action<int, int> EndSelectAction
    {
        // Only Update reads this. While it is null the select key cannot start swap mode. When it
        // is set, it receives the index where the swap began and the index that was confirmed.
        private get; set;
    }

    // 使用するPrefabのパス
    private string m_prefabPath = "Prefabs/UI/Battle/TextListElement";

    // 使用するPrefabのパス（デフォルトの値をセットするために使う）
    protected abstract string DefaultElementPrefabPath
    {
        // Awake copies this over m_prefabPath, replacing the field's initial value.
        get;
    }

    // 作成時処理
    protected abstract void OnCreatedElement(U elemComp, T elem);

    /// <summary>
    /// Indexチェンジ
    /// </summary>
    /// <param name="index">新しいIndex</param>
    protected virtual void OnChangeIndex(int index) { }

    /// <summary>
    /// True between a select-key release and the next confirm. During that time the row at
    /// m_selectStartIndex flashes.
    /// </summary>
    private bool m_isSelectMode = false;
    private int m_selectStartIndex = 0;
    /// <summary>
    /// Last visibility applied to the flashing row's main text, so SetActive is called only when
    /// the visibility changes.
    /// </summary>
    private bool m_lastFlashing = true;

    /// <summary>
    /// 起動時
    /// </summary>
    protected virtual void Awake()
    {
        // Awake時にサンプル削除
        if (m_deleteSample)
        {
            gameObject.GetAllChildrenWithoutMyself().ForEach(obj => DestroyImmediate(obj));
        }

        Index = 0;

        // Any SetPrefabPath call made before Awake is lost here.
        m_prefabPath = DefaultElementPrefabPath;
    }

    /// <summary>
    /// メニュー要素用Prefabのパスを変更する
    /// 基本的にテスト用
    /// </summary>
    /// <param name="path">新しい要素用Prefabのパス</param>
    public void SetPrefabPath(string path)
    {
        // Takes effect only for the next Create or UpdateView call.
        m_prefabPath = path;
    }

    /// <summary>
    /// 選択された要素からUをCastして持ってくる
    /// </summary>
    /// <param name="index">取得する要素のインデックス</param>
    /// <returns>指定したインデックスのU</returns>
    public U GetElemComp(int index)
    {
        // Returns null if the stored element is not a U. An index outside 0..Count-1 throws.
        return m_elemComps[index] as U;
    }

    /// <summary>
    /// 生成
    /// </summary>
    /// <param name="targets">要素の一覧</param>
    /// <param name="callback">選択した際に実行する処理</param>
    public void Create(List<T> targets, Action<int> callback)
    {
        // Clearing CanEnter means a confirm key still held while the list is built is not read as
        // a choice. Update sets it again on the first frame the key is up.
        CanEnter = false;
        m_callback = callback;
        // 作り直す時は前に作った要素を消す
        m_elemComps?.ForEach(elemComp => DestroyImmediate(((U)elemComp).gameObject));
        m_elemComps = new List<ISelectElement>(targets.Count);
        m_elems = targets;

        // The prefab is loaded once and then instantiated for each target.
        var loadObj = Resources.Load<GameObject>(m_prefabPath);
        var index = 0;
        foreach (var target in targets)
        {
            var obj = Instantiate(loadObj);
            var rectTfm = obj.transform as RectTransform;
            if (rectTfm != null)
            {
                rectTfm.SetParent(this.transform);

                // スケール調整
                rectTfm.sizeDelta = new Vector2(0, rectTfm.sizeDelta.y);

                // レイアウト調整
                rectTfm.anchoredPosition = new Vector2(0, index * -20);
            }

            var elemComp = obj.AddComponent<U>();

            // The subclass fills the row's view before it joins m_elemComps.
            OnCreatedElement(elemComp, target);

            m_elemComps.Add(elemComp);

            ++index;
        }

        // forceTop resets the window to the first rows, matching the cursor, which starts on row
        // 0.
        UpdateOffset(false, true);

        // 一番上にカーソルを設置
        Enter(0);
    }

    /// <summary>
    /// 各Element作成
    /// </summary>
    /// <param name="callback">選択した際に実行する処理</param>
    public void CreateByDefault(Action<int> callback)
    {
        CanEnter = false;
        m_callback = callback;
        m_elemComps = new List<ISelectElement>();

        // Rows come from the U components on active children, in hierarchy order. m_elems is left
        // unchanged here.
        foreach (var elemComp in gameObject.GetComponentsInChildren<U>())
        {
            m_elemComps.Add(elemComp);
        }

        UpdateOffset(false, true);

        // 一番上にカーソルを設置
        Enter(0);
    }

    /// <summary>
    /// 表示を更新します（Elementを再構築）
    /// </summary>
    /// <param name="targets">表示前のターゲットリスト</param>
    public void UpdateView(List<T> targets)
    {
        // The callback from the last Create or CreateByDefault is kept. m_elemComps must already
        // exist, so one of those must have run first.
        CanEnter = false;

        m_elems = targets;

        // Elementの構築
        gameObject.GetAllChildrenWithoutMyself().ForEach(obj => DestroyImmediate(obj));
        // All children were destroyed just above, so this list is refilled from scratch below.
        m_elemComps.Clear();

        Debug.LogWarning("UpdateViewUpdateViewUpdateViewUpdateView");

        var loadObj = Resources.Load<GameObject>(m_prefabPath);
        var index = 0;
        foreach (var target in targets)
        {
            var obj = Instantiate(loadObj);
            var rectTfm = obj.transform as RectTransform;
            if (rectTfm != null)
            {
                rectTfm.SetParent(this.transform);

                // スケール調整
                rectTfm.sizeDelta = new Vector2(0, rectTfm.sizeDelta.y);

                // レイアウト調整
                rectTfm.anchoredPosition = new Vector2(0, index * -20);
            }

            var elemComp = obj.AddComponent<U>();

            OnCreatedElement(elemComp, target);

            m_elemComps.Add(elemComp);

            ++index;
        }

        // インデックスを微調整
        if (Index >= m_elemComps.Count)
        {
            if (m_showCount > 0)
            {
                m_offset = Math.Max(0, m_offset - 1);
            }

            UpdateOffset(true);
            Enter(m_elemComps.Count - 1);
        }
        else
        {
            // The cursor keeps its index. The default offset rule puts it on the bottom visible
            // row when needed: with 3 rows shown and Index 5, the offset becomes 3.
            UpdateOffset();
            Enter(Index);
        }
    }

    /// <summary>
    /// If the key is held, this moves the index by +1 when the key is KeyCode.DownArrow and by -1
    /// for any other key. It also records the direction and stamps m_holdTime, which starts the
    /// repeat timing in Update. If both keys are held, the moves cancel and isUp ends true.
    /// </summary>
    private bool CheckKey(KeyCode keyCode, ref int index, ref bool isUp)
    {
        if (Input.GetKey(keyCode))
        {
            index += (keyCode == KeyCode.DownArrow) ? 1 : -1;
            isUp = (keyCode == KeyCode.DownArrow) ? false : true;
            m_holdTime = TimeService.Now;
            return true;
        }

        return false;
    }

    /// <summary>
    /// フレーム(更新時)
    /// </summary>
    protected virtual void Update()
    {
        // With no rows, or while locked, this skips everything, including re-arming CanEnter and
        // the flashing.
        if ((m_elemComps == null) || (m_elemComps.Count <= 0) || IsLock)
        {
            return;
        }

        if (CanEnter)
        {
            var newIndex = Index;
            bool isUp = false;

            // 減速
            if (!m_holdTime.HasValue)
            {
                // Without a hold time, a key is read at once. That first press sets m_holdTime, so
                // later frames take the repeat branch.
                m_isHold = false;

                CheckKey(KeyConfig.DOWN, ref newIndex, ref isUp);
                CheckKey(KeyConfig.UP, ref newIndex, ref isUp);
            }
            // 加速
            else
            {
                // Nothing moves during the first 350 ms of a hold. After that, repeat mode starts
                // and the clock restarts.
                if (!m_isHold)
                {
                    // 0.35秒間押しっぱなしにしていたら加速する
                    if (TimeService.Now - m_holdTime >= TimeSpan.FromMilliseconds(350))
                    {
                        m_isHold = true;
                        m_holdTime = TimeService.Now;
                    }
                }

                if (m_isHold)
                {
                    // 1秒に20回入力する
                    if (TimeService.Now - m_holdTime >= TimeSpan.FromMilliseconds(50))
                    {
                        m_holdTime = TimeService.Now;

                        CheckKey(KeyConfig.DOWN, ref newIndex, ref isUp);
                        CheckKey(KeyConfig.UP, ref newIndex, ref isUp);
                    }
                }
            }

            // 入力を解除したらホールドをリセットする
            if (!Input.GetKey(KeyConfig.DOWN) && !Input.GetKey(KeyConfig.UP))
            {
                // Releasing both keys clears the hold, so the next press moves immediately again.
                m_holdTime = null;
                m_isHold = false;
            }

            bool isForceTop = false;
            bool isForceBottom = false;

            // はみ出し調整
            if (newIndex < 0)
            {
                // The index wraps. With 4 rows, pressing up on row 0 gives -1, which becomes row
                // 3. forceBottom then scrolls the window to the end.
                newIndex = m_elemComps.Count - 1;
                isForceBottom = true;
            }
            else if (newIndex >= m_elemComps.Count)
            {
                newIndex = 0;
                isForceTop = true;
            }

            // インデックスが異なっているかチェック
            if (newIndex != Index)
            {
                // The sound, highlight and scroll change only when the index actually changed.
                SoundManager.Instance.PlaySE(Sound.SE.STR_026);
                Enter(newIndex);

                if (m_showCount > 0)
                {
                    UpdateOffset(isUp, isForceTop, isForceBottom);
                }
            }
        }


        // 入れ替え時
        if (EndSelectAction != null && ! m_isSelectMode && Input.GetKeyUp(KeyConfig.SELECT))
        {
            // Swap mode starts on the select key's release and remembers the current row as the
            // start.
            SoundManager.Instance.PlaySE(Sound.SE.STR_026);
            m_selectStartIndex = Index;
            m_isSelectMode = true;
        }


        if (CanEnter)
        {
            bool enterKey = false;
            // IsKeyUp picks whether releasing or pressing the confirm key counts as confirming.
            if (IsKeyUp)
            {
                // キーを離したパターン
                if (Input.GetKeyUp(KeyConfig.ENTER))
                {
                    enterKey = true;
                }
            }
            else
            {
                // キーを押したパターン
                if (Input.GetKeyDown(KeyConfig.ENTER))
                {
                    enterKey = true;
                }
            }

            if (enterKey)
            {
                CanEnter = false;
                SoundManager.Instance.PlaySE(Sound.SE.STR_026);

                if (m_isSelectMode)
                {
                    // The start row's text may have been hidden mid-flash, so it is shown again
                    // before EndSelectAction runs.
                    m_elemComps[m_selectStartIndex].MainText.gameObject.SetActive(true);
                    SoundManager.Instance.PlaySE(Sound.SE.STR_026);
                    EndSelectAction(m_selectStartIndex, Index);
                    m_isSelectMode = false;
                    m_selectStartIndex = 0;
                }
                else
                {
                    m_callback(Index);
                }
            }
        }

        // Re-arms confirming only on a frame where the confirm key is not held, so one press
        // cannot fire twice.
        if (! CanEnter && ! Input.GetKey(KeyConfig.ENTER))
        {
            CanEnter = true;
        }


        if (m_isSelectMode)
        {
            // Time.time * 2 truncated to an int changes every half second. At 1.3 s it gives 2
            // (even, shown), and at 1.7 s it gives 3 (odd, hidden).
            var flashing = (int) (Time.time * 2) % 2 == 0;

            if (flashing != m_lastFlashing)
            {
                m_elemComps[m_selectStartIndex].MainText.gameObject.SetActive(flashing);
                m_lastFlashing = flashing;
            }
        }
    }

    /// <summary>
    /// Picks m_offset, then shows rows m_offset..m_offset+m_showCount-1. forceTop gives 0.
    /// forceBottom gives Count - m_showCount, so 10 rows with 4 shown give 6. up lowers the offset
    /// to Index only when the cursor is above the window. Otherwise Index - (m_showCount - 1) puts
    /// the cursor on the bottom visible row: Index 7 with 4 shown gives 4.
    /// </summary>
    private void UpdateOffset(bool up = false, bool forceTop = false, bool forceBottom = false)
    {
        // 個数が決められて、かつ存在要素数より小さい場合
        if (m_showCount > 0)
        {
            if (forceTop)
            {
                m_offset = 0;
            }
            else if (forceBottom)
            {
                m_offset = Math.Max(0, m_elemComps.Count - m_showCount);
            }
            else if (up)
            {
                if (m_offset >= Index)
                {
                    m_offset = Index;
                }
            }
            else
            {
                m_offset = Math.Max(0, Index - (m_showCount - 1));
            }

            for (int i = 0; i < m_elemComps.Count; ++i)
            {
                var isShow = ((i >= m_offset) && (i < m_offset + m_showCount));


                var elemObject = ((U)m_elemComps[i]).gameObject;
                elemObject.SetActive(isShow);

                if (isShow)
                {
                    var rectTfm = elemObject.transform as RectTransform;
                    if (rectTfm != null)
                    {
                        // Visible rows are laid out again from y 0, so the first row in the window
                        // sits at the top.
                        rectTfm.anchoredPosition = new Vector2(0, (i - m_offset) * - 20);
                    }
                }
            }
        }
    }

    // 指定位置を選択
    protected void Enter(int newIndex)
    {
        // On an empty list Index is left unchanged and nothing is selected.
        if (m_elemComps.Count <= 0)
        {
            return;
        }

        // After the list shrinks, the old Index can be out of range, so it is released only while
        // it still exists.
        if (Index < m_elemComps.Count)
        {
            m_elemComps[Index].Release();
        }

        // newIndex is not checked. Callers must pass a value from 0 to Count-1.
        Index = newIndex;
        m_elemComps[Index].Select();

        OnChangeIndex(Index);
    }
}
