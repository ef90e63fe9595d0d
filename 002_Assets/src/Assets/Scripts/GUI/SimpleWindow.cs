using System.Collections.Generic;
using UnityEngine;

/// <summary> 単純なメッセージを表示するウィンドウ </summary>
public class SimpleWindow : Window {
    private List<UIElement> m_elems;            // 要素

    /// <summary> コンストラクタ </summary>
    /// <param name="title">ウィンドウのタイトル</param>
    /// <param name="w">ウィンドウの横幅</param>
    /// <param name="h">ウィンドウの縦幅</param>
    public SimpleWindow(string title, int w, int h) : base(title, w, h) {
        m_elems = new List<UIElement>();
    }


    //======================================================================
    // 初期化
    //======================================================================
    /// <summary> 要素生成 </summary>
    /// <param name="parent">子オブジェクトとして生成するゲームオブジェクト</param>
    public override void CreateElement(GameObject parent){
        // 初期位置fを元に、要素を並べていく
        float posY = 0;
        foreach (UIElement elem in m_elems){
            // 要素生成
            GameObject elemObj = ResourceLoader.CreateObject(elem.PrefabPath, false);
            // The element is parented before its layout values are set, so the offsets below apply
            // within parent.
            elemObj.SetParent(parent);

            // RectTransform 取得
            RectTransform rt = elemObj.transform as RectTransform;
            // Elements stack downward by the sum of the earlier heights. Example: heights 30 and
            // 40 place the third element at y -70.
            rt.anchoredPosition = new Vector2(0, -posY);
            float height = rt.sizeDelta.y;

            // サイズ変更
            rt.sizeDelta = Vector2.zero;
            rt.sizeDelta = new Vector2(0, height);

            // 登録
            elem.Initialize(this, elemObj);
            elem.Refresh();

            // 位置を進める
            posY += height;
        }
	}

    //======================================================================
    // 処理、その他関数
    //======================================================================
    /// <summary> 処理 </summary>
	public override void Update(){
	}

    /// <summary> 要素追加 </summary> 
    public void Add(UIElement elem){
        // Elements must be added before CreateElement, since only that method instantiates them.
        m_elems.Add(elem);
    }

	/// <summary> 更新 </summary>
	public override void Refresh() {
	}
}
