/*
 * Shows a two-choice prompt with a title and text. The first choice runs the yes callback and the
 * second runs the optional no callback.
 */
using System;
using UnityEngine.UI;

namespace NewUI
{
    public class YesNoMessageUI : BaseUI
    {
        private readonly string title;
        private readonly string message;
        private readonly Action yesCallback;
        private readonly Action noCallback;

        public YesNoMessageUI(string title, string message, Action yesCallback, Action noCallback = null)
        {
            this.title = title;
            this.message = message;
            this.yesCallback = yesCallback;
            this.noCallback = noCallback;

            IsLockBack = true;
        }

        protected override void OnCreate()
        {
            var window = AddWindow<NormalWindow>(title, Window.Position.TOP_LEFT, new NormalWindow());
            var contents = window.CreateContents("prefabs/NewUI/Contents/YesNoMessageContents");
            contents.GetComponentInNamedChild<Text>("MessageText").text = message;

            window.AddItemSelector(OnSelectItem);
        }

        private void OnSelectItem(SelectElementComponent elem)
        {
            // Locking the selector before acting allows only one answer per prompt.
            LockSelector();

            switch(elem.Id)
            {
                case 1: // はい
                    // Each answer closes the prompt before its callback, so the callback sees the
                    // stack without it. LoginUI's yes path, for example, starts account creation
                    // only after the prompt is gone.
                    Back();
                    yesCallback?.Invoke();
                    break;

                case 2: // いいえ
                    Back();
                    // With a null no callback, the second choice just closes the prompt.
                    noCallback?.Invoke();
                    break;
            }
        }

        protected override void OnReturn()
        {
        }
    }
}
