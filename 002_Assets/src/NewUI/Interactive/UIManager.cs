/*
 * Singleton stack of open BaseUI screens. Pushing a UI locks the one below it and hides it a frame
 * later, and non-movable UIs lock the player unit while they are on the stack. RemoveFromStack
 * takes a UI off and releases that lock, so lock and release stay paired by IsMovableUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace NewUI
{
    public class UIManager
    {
        private static UIManager instance = new UIManager();
        public static UIManager Instance {get {return instance;}}
        public bool IsShow { get { return this.stackUI.Count > 0; } }

        private List<BaseUI> stackUI = new List<BaseUI>();

        private UIManager() {}

        public void DestroyAllUI()
        {
            DestroyAllStackUI();
        }

        public void DestroyAllStackUI()
        {
            if (stackUI.Count == 0) { return; }
            // The loop ends only when each Back shrinks the stack.
            while (stackUI.Count > 0)
            {
                stackUI[stackUI.Count - 1].Back();
            }
        }

        public T CreateStackUI<T>(T createUI) where T : BaseUI
        {
            BaseUI prevUI = null;
            if (this.stackUI.Count > 0)
            {
                prevUI = this.stackUI[this.stackUI.Count - 1];
                prevUI.LockSelector();
                // The previous UI stays visible for one frame before DelayHide hides it.
                CoroutineManager.Instance.StartGameCoroutine(this.DelayHide(prevUI));
            }
            KeyManager.Instance.Reset();
            this.stackUI.Add(createUI);
            // The new UI is already the top of the stack while Create runs.
            createUI.Create(prevUI);
            if (createUI.IsMovableUI == false)
            {
                GameEnvironment.LockUnit();
            }
            return createUI;
        }

        private IEnumerator DelayHide(BaseUI ui)
        {
            yield return null;
            ui.Hide();
        }

        public void RemoveFromStack(BaseUI removeUI)
        {
            this.stackUI.Remove(removeUI);
            if (removeUI.IsMovableUI == false)
            {
                GameEnvironment.ReleaseLockUnit();
            }
        }
    }
}
