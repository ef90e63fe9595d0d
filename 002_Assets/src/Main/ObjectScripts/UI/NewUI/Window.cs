/*
 * Base class for UI windows. Create instantiates the window prefab, sets its title and parks it
 * off screen at -1000, -1000. A game coroutine then moves it, one frame later, to a corner or
 * footer position computed from the size of its Container child. Every other member uses the
 * window component, so Create must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace NewUI
{
    public abstract class Window
    {
        public static Color BASIC_COLOR = Color.white;
        public static Color SELECTED_COLOR = Color.yellow;
        public static Color BLINK_COLOR = Color.black;

        protected WindowComponent windowComp;
        public WindowComponent WindowComponent {get {return windowComp;}} 
        private GameObject contents;
        public GameObject Contents { get { return contents; } }

        public enum Position
        {
            TOP_LEFT, TOP_RIGHT, BOTTOM_LEFT, BOTTOM_RIGHT, FOOTER,
        }
        /// <summary>
        /// The final position is set by DelayReposition after one frame.
        /// </summary>
        public void Create(string title, Position position)
        {
            var windowObj = ResourceLoader.CreateObject("prefabs/NewUI/Window", false);
            this.windowComp = windowObj.GetComponent<WindowComponent>();
            this.windowComp.SetTitle(title);
            this.windowComp.SetPosition(-1000, -1000);
            CoroutineManager.Instance.StartGameCoroutine(DelayReposition(position));
        }

        public void Hide()
        {
            this.windowComp.gameObject.SetActive(false);
        }

        public void Show()
        {
            this.windowComp.gameObject.SetActive(true);
        }

        public void SetTitle(string title)
        {
            this.windowComp.SetTitle(title);
        }

        /// <summary>
        /// yield return null waits one frame, so the Container rect is measured after the window
        /// has existed for a frame rather than on its creation frame.
        /// </summary>
        private IEnumerator DelayReposition(Position position)
        {
            yield return null;
            int x, y;
            GetXY(position, out x, out y);
            this.windowComp.SetPosition(x, y);
        }

        public void SetParent(Transform parent)
        {
            this.windowComp.transform.SetParent(parent, false);
        }

        /// <summary>
        /// Each call adds another ElementSelectorComponent to the window object. The change-index
        /// callback is registered only when one is given.
        /// </summary>
        public ElementSelectorComponent AddItemSelector(Action<SelectElementComponent> selectCallback, Action<SelectElementComponent> changeIndexCallback = null)
        {
            var comp = this.windowComp.gameObject.AddComponent<ElementSelectorComponent>();
            comp.Initialize(selectCallback);
            if (changeIndexCallback != null)
            {
                comp.RegisterChangeIndexCallback(changeIndexCallback);
            }
            return comp;
        }

        /// <summary>
        /// The stored Contents reference is replaced by the new instance.
        /// </summary>
        public GameObject CreateContents(string prefabPath)
        {
            this.contents = ResourceLoader.CreateObject(prefabPath, false);
            this.windowComp.SetContents(this.contents);
            return this.contents;
        }

        /// <summary>
        /// Positions keep a 10-pixel margin: top positions use y 10, bottom ones use screen height
        /// minus 10 minus container height. On a 1280 by 720 screen with a 300 by 200 container,
        /// BOTTOM_RIGHT gives x 970, y 510, and FOOTER gives x 490, y 690.
        /// </summary>
        private void GetXY(Position position, out int x, out int y)
        {
            var containerTfm = this.windowComp.gameObject.FindChild("Container").transform as RectTransform;
            var bounds = containerTfm.rect;
            var width = (int)bounds.width;
            var height = (int)bounds.height;

            switch (position)
            {
                case Position.TOP_LEFT:
                    x = 10;
                    y = 10;
                    break;
                case Position.TOP_RIGHT:
                    x = Screen.width - 10 - width;
                    y = 10;
                    break;
                case Position.BOTTOM_LEFT:
                    x = 10;
                    y = Screen.height - 10 - height;
                    break;
                case Position.BOTTOM_RIGHT:
                    x = Screen.width - 10 - width;
                    y = Screen.height - 10 - height;
                    break;
                case Position.FOOTER:
                    x = (Screen.width / 2) - (width / 2);
                    y = Screen.height - 30;
                    break;
                default:
                    x = 0;y = 0;
                    break;
            }
        }
    }
}
