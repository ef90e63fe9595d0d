/*
 * Shows a one-button message box with a title and text, and runs an optional callback when the box
 * is closed.
 */
using System;
using UnityEngine.UI;

namespace NewUI
{
    public class MessageUI : BaseUI
    {
        private readonly string title;
        private readonly string message;
        private readonly int height;
        private readonly Action closeCallback;

        public MessageUI(string title, string message, Action closeCallback = null)
        {
            this.title = title;
            this.message = message;
            this.closeCallback = closeCallback;

            IsLockBack = true;
        }

        protected override void OnCreate()
        {
            var window = AddWindow<NormalWindow>(title, Window.Position.TOP_LEFT, new NormalWindow());
            var contents = window.CreateContents("prefabs/NewUI/Contents/MessageContents");
            contents.GetComponentInNamedChild<Text>("MessageText").text = message;

            window.AddItemSelector(OnSelectItem);
        }

        private void OnSelectItem(SelectElementComponent elem)
        {
            // The selector is locked first so that further presses do not run the close path
            // again.
            LockSelector();

            switch(elem.Id)
            {
                case 1: // 閉じる
                    // The box leaves the stack before the callback runs. A callback that opens or
                    // clears UIs, such as the registration-success path, therefore works on a
                    // stack without this box.
                    Back();
                    closeCallback?.Invoke();
                    break;
            }
        }

        protected override void OnReturn()
        {
        }
    }
}
