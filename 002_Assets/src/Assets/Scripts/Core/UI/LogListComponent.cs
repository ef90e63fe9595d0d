/*
 * Shows a scrolling game log as a fixed number of Text lines over a capped history of text and log
 * type entries. Initialize builds the lines, AddText appends to the history and redraws, and
 * Update moves a scroll offset while the up or down key is held. Refresh maps the offset and
 * history onto the lines and colours each line by log type. Initialize must run first, since it
 * creates the lists the other methods use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LogListComponent : MonoBehaviour {

    /// <summary>
    /// Cap on stored entries; AddText drops the oldest entry once this is reached.
    /// </summary>
    public const int MAX = 120;

    public List<Pair<string, GameLogType>> LogTexts {
        get { return m_logTexts; }
    }

    [SerializeField]
    private int lineCount;

    private List<Pair<string, GameLogType>> m_logTexts;
    private List<Text> m_texts;
    /// <summary>
    /// How many entries back from the newest the view starts; 0 shows the latest.
    /// </summary>
    private int m_offset;
    /// <summary>
    /// Time of the last scroll step while a key is held. It is null once both keys are released, so
    /// the next press scrolls at once.
    /// </summary>
    private DateTime? m_lastScrollTime;

    public bool IsScroll { get; set; }
    public bool IsAutoAddChat { get; set; }

    #region function methods
    public void Initialize(float lineHeight = 15, bool isBottomToTop = true) {
        IsAutoAddChat = true;
        m_logTexts = new List<Pair<string, GameLogType>>();
        m_texts = new List<Text>();

        // プレハブ取得
        var prefab = Resources.Load<GameObject>(GUIPrefabPath.LOG_TEXT);
        for (int i=0; i<lineCount; i++) {
            var lineObject = Instantiate(prefab);
            lineObject.SetParent(gameObject);
            lineObject.transform.position = Vector2.zero;
            lineObject.transform.localPosition = new Vector2(0, (isBottomToTop ? 1: -1) * i * lineHeight);
            m_texts.Add(lineObject.GetComponentInChildren<Text>());
            m_texts[m_texts.Count - 1].text = "";
        }
    }

    /// <summary>
    /// テキストを追加する.
    /// </summary>
    public void AddText(string text, GameLogType logType) {
        if (m_logTexts.Count >= MAX) {
            m_logTexts.RemoveAt(0);
        }
        m_logTexts.Add(new Pair<string, GameLogType>(text, logType));

        // テキストの内容を更新
        Refresh();
    }

    protected void Update() {
        // スクロールできない場合はなにもしない.
        if (!IsScroll) {
            return;
        }

        // ログ数が行数より少ない場合はなにもしない.
        if (m_logTexts.Count <= lineCount) {
            return;
        }

        // スクロール にインターバルをつける
        if (Input.GetKey(KeyConfig.UP) || Input.GetKey(KeyConfig.DOWN)) {

            var interval = TimeSpan.FromMilliseconds(50);
            // Holding a key repeats one step every 50 ms.
            if (m_lastScrollTime == null || (TimeService.Now - m_lastScrollTime) >= interval) {
                if (Input.GetKey(KeyConfig.UP)) {
                    // Up scrolls to older entries, clamped so the last line still shows the
                    // oldest; with 10 entries and 4 lines the offset stops at 6.
                    m_offset = Mathf.Min(m_logTexts.Count - lineCount, m_offset + 1);
                    Refresh();
                } else if (Input.GetKey(KeyConfig.DOWN)) {
                    m_offset = Mathf.Max(0, m_offset - 1);
                    Refresh();
                }
                m_lastScrollTime = TimeService.Now;
            }
        } else {
            m_lastScrollTime = null;
        }
    }

    private void Refresh() {
        for (int i = 0; i < Mathf.Min(lineCount, m_logTexts.Count); i++) {
            Pair<string, GameLogType> logElem = m_logTexts[m_logTexts.Count - 1 - (i + m_offset)];
            m_texts[i].text = logElem.t1;

			// Types not listed here keep the line's previous colour.
			switch (logElem.t2) {
                // 情報
				case GameLogType.Infomation:
					m_texts [i].color = Color.green;
					break;
                
                // システム
                case GameLogType.SYSTEM:
                    m_texts[i].color = Color.white;
                    break;

                // チャット
				case GameLogType.CHAT:
					m_texts [i].color = Color.yellow;
					break;

                // 赤色のログ
                case GameLogType.Red:
                    m_texts[i].color = new Color32(255, 110, 110, 255);
                    break;

                // オレンジ
                case GameLogType.Orange:
                    m_texts[i].color = new Color32(255, 174, 000, 255);
                    break;

                // 水色
                case GameLogType.SkyBlue:
                    m_texts[i].color = new Color32(000, 170, 255, 255);
                    break;
            }
        }
    }
    #endregion
}
