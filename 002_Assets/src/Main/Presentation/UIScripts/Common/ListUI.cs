/*
 * Abstract BaseUI that shows a scrolling list using the same scheme as ListWindow. Up to showCount
 * slots are created from a prefab, each slot shows the item at offset plus its index, and moving
 * past the first or last slot shifts offset, wrapping at either end. It uses the selector it
 * registers on itself and has no empty placeholder or count update.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace NewUI
{
    public abstract class ListUI : BaseUI
    {
        private readonly int showCount;
        private List<GameObject> elemObjs = new List<GameObject>();
        private int offset;
        private int totalCount;
        private Action<int, GameObject> refreshCallback;
        /// <summary>
        /// Unlike ListWindow, there is no no-op default; OnChangeIndex calls whatever
        /// InitializeListUI received.
        /// </summary>
        private Action<int> changeIndexCallback;
        private Action<int> selectCallback;

        public ListUI(int showCount)
        {
            this.showCount = showCount;
        }

        /// <summary>
        /// The window must already be created, since its AddItemSelector attaches the selector.
        /// With totalCount 0 no slots are made, but the selector and callbacks are still
        /// registered.
        /// </summary>
        protected void InitializeListUI(Transform parent, string prefabPath, int totalCount, Window window, Action<int> changeIndexCallback, Action<int> selectCallback, Action<int, GameObject> refreshCallback)
        {
            this.totalCount = totalCount;
            this.changeIndexCallback = changeIndexCallback;
            this.refreshCallback = refreshCallback;
            this.selectCallback = selectCallback;

            var prefab = ResourceLoader.Load<GameObject>(prefabPath);
            for (int i = 0; i < Math.Min(this.totalCount, showCount); i++)
            {
                var elem = ResourceLoader.CreateObject(prefab);
                elem.transform.SetParent(parent, false);
                this.elemObjs.Add(elem);
            }

            RegisterSelector(window.AddItemSelector(OnSelectItem));
            this.selector.IsLockLoop = true;
            this.selector.RegisterChangeIndexCallback(OnChangeIndex);
            this.selector.RegisterOverCursorCallback(OnOverTopCallback, OnOverBottomCallback);

            RequestRefresh();
        }

        private void OnOverTopCallback()
        {
            this.offset--;
            if (this.offset < 0)
            {
                this.offset = Math.Max(0, this.totalCount - showCount);
                this.selector.SetBottom();
            }

            RequestRefresh();
            // Reports the logical index after scrolling. For example, with 10 items and showCount
            // 4, offset 6 plus bottom slot 3 gives 9.
            OnChangeIndex(this.selector.Current);
        }

        private void OnOverBottomCallback()
        {
            this.offset++;
            if (this.offset > Math.Max(0, this.totalCount - showCount))
            {
                this.offset = 0;
                this.selector.SetTop();
            }

            RequestRefresh();
            OnChangeIndex(this.selector.Current);
        }

        private void OnSelectItem(SelectElementComponent elem)
        {
            this.selectCallback(this.offset + elem.Index);
        }

        /// <summary>
        /// A null element is reported as -1.
        /// </summary>
        private void OnChangeIndex(SelectElementComponent elem)
        {
            if (elem != null)
            {
                changeIndexCallback(this.offset + elem.Index);
            }
            else
            {
                changeIndexCallback(-1);
            }
        }

        private void RequestRefresh()
        {
            for (int i = 0; i < Math.Min(this.totalCount, showCount); i++)
            {
                this.refreshCallback(this.offset + i, this.elemObjs[i]);
            }
        }
    }
}
