/*
 * Base for stacked menu screens. Create instantiates a shared BaseUI prefab under the root canvas,
 * hooks the subclass's OnUpdate into that object's per-frame callback, and then lets the subclass
 * build its windows and selector in OnCreate. CreateNextUI hides this screen and creates the next
 * one with this screen as its predecessor. Back destroys the current screen, then shows and
 * re-enables the predecessor. Key state is reset at each hand-over, so one press is not read by
 * two screens.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NewUI
{
    public abstract class BaseUI
    {
        /// <summary>
        /// Resolved lazily on first use by finding the object named RootCanvas; its UI root is
        /// cleared only on that first lookup.
        /// </summary>
        private static RootCanvasComponent rootCanvas;
        public static RootCanvasComponent RootCanvas
        {
            get
            {
                if (rootCanvas == null)
                {
                    rootCanvas = GameObject.Find("RootCanvas").GetComponent<RootCanvasComponent>();
                    rootCanvas.ClearUIRoot();
                }
                return rootCanvas;
            }
        }

        private GameObject gameObject;
        /// <summary>
        /// Screen to restore on Back; null for the first screen, and cleared once that screen has
        /// been returned to.
        /// </summary>
        private BaseUI prevUI;

        private HashSet<Window> windows = new HashSet<Window>();

        protected ElementSelectorComponent selector;

        public UnitComponent Unit
        {
            get
            {
                return UnitController.UnitComp;
            }
        }

        /// <summary>
        /// When true, OnUpdate ignores CANCEL, so the screen can only be left by its own code
        /// calling Back.
        /// </summary>
        public bool IsLockBack
        {
            get;
            set;
        }

        public bool IsMovableUI
        {
            get;
            set;
        }

        protected abstract void OnCreate();
        protected abstract void OnReturn();

        public ElementSelectorComponent Selector
        {
            get
            {
                return selector;
            }
        }

        /// <summary>
        /// Order matters: the GameObject must exist and be on the canvas before OnCreate runs,
        /// because subclasses add their windows as its children.
        /// </summary>
        public void Create(BaseUI prevUI = null)
        {
            // ベースUIを作成してシーンに乗せる
            gameObject = ResourceLoader.CreateObject("prefabs/NewUI/BaseUI");
            gameObject.name = GetType().Name;
            RootCanvas.AddUI(gameObject.transform);
            gameObject.GetComponent<BaseUIComponent>().RegisterUpdateCallback(OnUpdate);

            // エレメントは子UIが設定する

            // 子UIを作成する
            this.prevUI = prevUI;
            OnCreate();
        }

        public void RegisterSelector(ElementSelectorComponent selector)
        {
            this.selector = selector;
        }

        protected virtual void OnClose()
        {
        }

        protected virtual void OnUpdate()
        {
            // キー入力を処理(CANCEL)
            if (!IsLockBack)
            {
                if (KeyManager.Instance.IsPressedOnce(KeyConfig.CANCEL))
                {
                    SoundManager.Instance.PlaySE(Sound.SE.MENU_CANCEL);
                    Back();
                }
            }
        }

        protected T AddWindow<T>(string title, Window.Position position, T addWindow) where T : Window
        {
            addWindow.Create(title, position);
            addWindow.SetParent(gameObject.transform);
            windows.Add(addWindow);

            return addWindow;
        }

        public void RemoveWindow(Window removeWindow)
        {
            windows.Remove(removeWindow);
        }

        /// <summary>
        /// The selector is locked before the next screen exists, so this screen's list stops
        /// reading keys while it is hidden; Reset makes KeyManager ignore input until all monitored
        /// keys are released.
        /// </summary>
        protected void CreateNextUI(BaseUI nextUI)
        {
            LockSelector();
            KeyManager.Instance.Reset();
            Hide();
            nextUI.Create(this);
        }

        public void Back()
        {
            // ベースUIを削除する
            KeyManager.Instance.Reset();
            // Destroy runs before the predecessor is shown, so this screen is already off the
            // UIManager stack and its OnClose has run by the time the predecessor's OnReturn is
            // called.
            Destroy();

            if (prevUI != null)
            {
                prevUI.Show();
                prevUI.Return();
                prevUI = null;
            }
        }

        private void Destroy()
        {
            UIManager.Instance.RemoveFromStack(this);
            GameObject.Destroy(gameObject);
            gameObject = null;

            // Windows were parented to gameObject, so destroying it removes them from the scene;
            // the set only drops its references.
            windows.Clear();

            OnClose();
        }

        private void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Unlocks the selector that CreateNextUI locked, then lets the subclass refresh itself.
        /// </summary>
        private void Return()
        {
            UnlockSelector();
            OnReturn();
        }

        public void LockSelector()
        {
            if (selector != null)
            {
                selector.Lock();
            }
        }

        public void UnlockSelector()
        {
            if (selector != null)
            {
                selector.Unlock();
            }
        }
    }
}
