/*
 * Shows a fixed number of element objects over a longer list and scrolls by changing which list
 * indices those objects display. CreateElements must run first: it creates showCount copies of a
 * prefab under the contents, picks the start offset and hooks OnUpdate into the window component's
 * per-frame callback. Each frame, OnUpdate reads the up and down keys and moves one step per
 * press. After a key has been held for 0.4 seconds, it moves one step every 0.045 seconds instead.
 * Refresh then hands each visible object and its list index (offset + i) to the caller's refresh
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class ScrollWindow : Window
    {
        private readonly BaseUI parentUI;
        private readonly int showCount;
        private readonly Action<int, GameObject> refreshCallback;
        private int totalCount;
        private List<GameObject> elemObjs = new List<GameObject>();
        private Action bottomCallback;
        private GameObject prefab;
        /// <summary>
        /// List index of the item shown in the first element object.
        /// </summary>
        private int offset;
        private float startPressTime;
        private float lastHoldMoveTime;
        private bool isHoldMode;
        /// <summary>
        /// Step applied in hold mode: +1 for down and -1 for up.
        /// </summary>
        private int holdMoveValue;

        public ScrollWindow(BaseUI parentUI, int showCount, int totalCount, Action<int, GameObject> refreshCallback)
        {
            this.parentUI = parentUI;
            this.showCount = showCount;
            this.totalCount = totalCount;
            this.refreshCallback = refreshCallback;
        }

        public void RegisterBottomCallback(Action bottomCallback)
        {
            this.bottomCallback =  bottomCallback;
        }

        public void CreateElements(string prefabPath, bool forceTop = false)
        {
            prefab = ResourceLoader.Load<GameObject>(prefabPath);
            for (int i = 0; i < this.showCount; i++)
            {
                var elem = ResourceLoader.CreateObject(this.prefab);
                elem.transform.SetParent(this.Contents.transform, false);
                this.elemObjs.Add(elem);
            }
            // Without forceTop, the view starts at the bottom: totalCount 20 and showCount 5 give
            // offset 15, so items 15 to 19 are shown.
            this.offset = forceTop ? 0 : this.totalCount - showCount;

            Refresh();
            this.windowComp.RegisterUpdateCallback(OnUpdate);
        }

        /// <summary>
        /// 追加
        /// </summary>
        /// <returns>最下部で追加した場合true</returns>
        public bool Add()
        {
            var isBottomAdded = false;
            // When the view is already at the bottom it follows the new item: with totalCount 20
            // and showCount 5, offset 15 becomes 16, and items 16 to 20 show once the count rises
            // to 21.
            if (offset >= totalCount - showCount)
            {
                this.offset = Math.Max(0, this.totalCount - this.showCount + 1);
                isBottomAdded = true;
            }
            this.totalCount++;

            Refresh();
            return isBottomAdded;
        }

        private void OnUpdate()
        {
            var nextOffset = this.offset;
            if (this.isHoldMode)
            {
                // In hold mode the offset moves by holdMoveValue at most once per 0.045 seconds of
                // level time.
                if (Time.timeSinceLevelLoad - this.lastHoldMoveTime >= 0.045f)
                {
                    this.lastHoldMoveTime = Time.timeSinceLevelLoad;
                    nextOffset += this.holdMoveValue;
                }
            }
            else if (KeyManager.Instance.IsPressedOnce(KeyConfig.DOWN))
            {
                nextOffset++;
                this.startPressTime = Time.timeSinceLevelLoad;
            }
            else if (KeyManager.Instance.IsPressedOnce(KeyConfig.UP))
            {
                nextOffset--;
                this.startPressTime = Time.timeSinceLevelLoad;
            }

            if (KeyManager.Instance.IsPressed(KeyConfig.DOWN) || KeyManager.Instance.IsPressed(KeyConfig.UP))
            {
                // Hold mode starts once a key has stayed down for 0.4 seconds since the single
                // press that set startPressTime. The direction is down if down is held and up
                // otherwise.
                if (this.isHoldMode == false && (Time.timeSinceLevelLoad - this.startPressTime >= 0.4f))
                {
                    this.isHoldMode = true;
                    this.holdMoveValue = KeyManager.Instance.IsPressed(KeyConfig.DOWN) ? 1 : -1;
                }
            }
            else
            {
                // Releasing both keys ends hold mode and clears the press time.
                this.isHoldMode = false;
                this.startPressTime = 0f;
            }

            if (nextOffset < 0)
            {
                nextOffset = 0;
            }
            else if (nextOffset + this.showCount >= this.totalCount)
            {
                nextOffset = Math.Max(0, this.totalCount - this.showCount);
                if (this.bottomCallback != null)
                {
                    this.bottomCallback();
                }
            }

            // Elements are redrawn only when the offset actually changes.
            if (this.offset != nextOffset)
            {
                this.offset = nextOffset;
                Refresh();
            }
        }

        private void Refresh()
        {
            for (int i = 0; i < this.elemObjs.Count; i++)
            {
                // The callback receives indices offset through offset+showCount-1. When there are
                // fewer items than showCount, some of these indices are at or beyond totalCount.
                this.refreshCallback(this.offset + i, this.elemObjs[i]);
            }
        }
    }
}
