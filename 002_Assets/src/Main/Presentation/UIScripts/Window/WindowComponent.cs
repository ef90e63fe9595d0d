/*
 * Drives a window's view. On Awake it clears placeholder children under the contents anchor;
 * afterwards it positions the window, sets the title and parents content objects under that
 * anchor. One update callback can be registered and is invoked every frame from Update, and
 * registering again replaces the earlier callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    /// <summary>
    /// ウィンドウのUIを制御するコンポーネント
    /// </summary>
    public class WindowComponent : MonoBehaviour
    {
        private const int TITLE_HEIGHT = 27;

        [SerializeField]
        private Text titleText;
        [SerializeField]
        private Transform contentsTfm;
        private Action updateCallback;

        protected void Awake()
        {
            // Skipped when no contents anchor is assigned; otherwise the objects returned by
            // GetAllChildrenWithoutMyself are destroyed at once, so only contents added later
            // remain.
            if (contentsTfm != null)
            {
                contentsTfm.gameObject.GetAllChildrenWithoutMyself().ForEach(child =>
                {
                    DestroyImmediate(child);
                });
            }
        }

        public void RegisterUpdateCallback(Action updateCallback)
        {
            this.updateCallback = updateCallback;
        }

        /// <summary>
        /// 位置を設定する
        /// </summary>
        public void SetPosition(int x, int y)
        {
            (transform as RectTransform).anchoredPosition = new Vector2(x, -y);
        }

        /// <summary>
        /// タイトルを設定する
        /// </summary>
        public void SetTitle(string title)
        {
            titleText.text = title;
            // The title object is hidden when the title is empty, so passing an empty string gives
            // a window without a title bar.
            titleText.gameObject.SetActive(titleText.text != "");
        }

        /// <summary>
        /// 中身のオブジェクトを設定する
        /// </summary>
        public void SetContents(GameObject contentsObj)
        {
            // Passing false keeps the content's local layout relative to the anchor instead of
            // preserving its world position.
            contentsObj.transform.SetParent(contentsTfm, false);
        }

        protected void Update()
        {
            if (updateCallback != null)
            {
                updateCallback();
            }
        }
    }
}
