/*
 * Shows a scrolling list inside a window. It creates at most showCount slot objects from a prefab,
 * or a placeholder empty-text object when there are no items. Slot i shows the item at offset plus
 * i. The owning BaseUI's selector fires the select, change-index and over-top/over-bottom
 * callbacks, and the overflow callbacks move offset, wrapping to the other end when they pass
 * either end. Create must run before InitializeList, because AddItemSelector attaches the selector
 * to the window object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class ListWindow : Window
    {
        private readonly int showCount;
        private readonly BaseUI parentUI;
        private List<GameObject> elemObjs = new List<GameObject>();
        /// <summary>
        /// Defaults to a no-op so the change-index calls can run even when InitializeList receives
        /// null, which leaves this default in place.
        /// </summary>
        private Action<int> changeIndexCallback = (index) => {};
        /// <summary>
        /// Logical index of the first visible slot, kept between 0 and max(0, totalCount -
        /// showCount).
        /// </summary>
        private int offset;
        private int totalCount;
        private Action<int, GameObject> refreshCallback;
        private Action<int> selectCallback;
        private Transform parent;
        private string prefabPath;
        private GameObject emptyText;

        public int Offset {get {return this.offset;}}

        public ListWindow(BaseUI parentUI, int showCount)
        {
            this.parentUI = parentUI;
            this.showCount = showCount;
        }

        /// <summary>
        /// With 10 items and showCount 4, four slots are created and reused for all ten items.
        /// </summary>
        public void InitializeList(Transform parent, string prefabPath, int totalCount, Action<int> changeIndexCallback, Action<int> selectCallback, Action<int, GameObject> refreshCallback)
        {
            this.totalCount = totalCount;
            if (changeIndexCallback != null) { this.changeIndexCallback = changeIndexCallback; }
            this.refreshCallback = refreshCallback;
            this.selectCallback = selectCallback;
            this.parent = parent;
            this.prefabPath = prefabPath;

            if (this.totalCount > 0) 
            {
                var prefab = ResourceLoader.Load<GameObject>(prefabPath);
                for (int i = 0; i < Math.Min(this.totalCount, showCount); i++)
                {
                    var elem = ResourceLoader.CreateObject(prefab);
                    elem.transform.SetParent(parent, false);
                    this.elemObjs.Add(elem);
                }
            }
            else
            {
                this.emptyText = ResourceLoader.CreateObject("prefabs/NewUI/Contents/EmptyText", false);
                this.emptyText.transform.SetParent(parent, false);
            }

            parentUI.RegisterSelector(AddItemSelector(OnSelectItem));
            // The over-cursor callbacks registered next handle moving past the first or last slot.
            parentUI.Selector.IsLockLoop = true;
            parentUI.Selector.RegisterChangeIndexCallback(OnChangeIndex);
            parentUI.Selector.RegisterOverCursorCallback(OnOverTopCallback, OnOverBottomCallback);

            RequestRefresh();
        }

        /// <summary>
        /// On a count change this resets scrolling to the top and grows the slot list up to
        /// min(totalCount, showCount). Slots are never removed and their contents are not refilled
        /// here; RequestRefresh does that. Example: going from an empty list to 3 items with
        /// showCount 4 creates three slots and destroys the empty text.
        /// </summary>
        public void UpdateTotalCount(int totalCount)
        {
            if (this.totalCount != totalCount)
            {
                this.offset = 0;
                if (this.elemObjs.Count > 0)
                {
                    parentUI.Selector.SetTop();
                }

                // 足りない要素を作って選択できるようにする
                if (this.elemObjs.Count < Math.Min(totalCount, showCount))
                {
                    var prefab = ResourceLoader.Load<GameObject>(this.prefabPath);
                    for (int i = this.elemObjs.Count; i < Math.Min(totalCount, showCount); i++)
                    {
                        var elem = ResourceLoader.CreateObject(prefab);
                        elem.transform.SetParent(this.parent, false);
                        this.elemObjs.Add(elem);
                    }
                    if (this.emptyText != null)
                    {
                        GameObject.Destroy(this.emptyText);
                    }
                    // Re-initializing the selector makes the newly created slots selectable.
                    parentUI.Selector.Initialize(OnSelectItem);
                }
            }
            this.totalCount = totalCount;
        }

        private void OnSelectItem(SelectElementComponent elem)
        {
            this.selectCallback(this.offset + elem.Index);
        }

        /// <summary>
        /// A null element, meaning no current selection, is reported as -1.
        /// </summary>
        private void OnChangeIndex(SelectElementComponent elem)
        {
            if (changeIndexCallback == null) { return; }
            if (elem != null)
            {
                changeIndexCallback(this.offset + elem.Index);
            }
            else
            {
                changeIndexCallback(-1);
            }
        }

        /// <summary>
        /// With 10 items and showCount 4, moving above the top at offset 0 gives -1. That wraps to
        /// offset 6 with the cursor on the bottom slot, showing items 6 to 9.
        /// </summary>
        private void OnOverTopCallback()
        {
            this.offset--;
            if (this.offset < 0)
            {
                this.offset = Math.Max(0, this.totalCount - this.showCount);
                this.parentUI.Selector.SetBottom();
            }

            RequestRefresh();
            if (changeIndexCallback != null)
            {
                changeIndexCallback(this.offset + this.parentUI.Selector.Current.Index);
            }
        }

        /// <summary>
        /// With 10 items and showCount 4 the largest offset is 6, so one more step wraps to 0 with
        /// the cursor on top. With 3 items the limit is 0, so every step wraps.
        /// </summary>
        private void OnOverBottomCallback()
        {
            this.offset++;
            if (this.offset > Math.Max(0, this.totalCount - this.showCount))
            {
                this.offset = 0;
                this.parentUI.Selector.SetTop();
            }

            RequestRefresh();
            changeIndexCallback(this.offset + this.parentUI.Selector.Current.Index);
        }

        /// <summary>
        /// With offset 2 and four slots, the slots show items 2, 3, 4 and 5.
        /// </summary>
        public void RequestRefresh()
        {
            for (int i = 0; i < Math.Min(this.totalCount, showCount); i++)
            {
                this.refreshCallback(this.offset + i, this.elemObjs[i]);
            }
        }
    }
}
