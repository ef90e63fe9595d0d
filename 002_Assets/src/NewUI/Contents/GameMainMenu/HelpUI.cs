/*
 * Help viewer: the menu entries are the help titles, and the details window shows the highlighted
 * topic's text. OnCreate adds the details window before base.OnCreate, so detailsWindow is set
 * before the text menu is built.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class HelpUI : TextMenuUI
    {
        private NormalWindow detailsWindow;

        public HelpUI() : base("ヘルプ")
        {
            Initialize(HelpManager.Instance.GetTitles().ToArray());
        }

        protected override void OnCreate()
        {
            detailsWindow = AddWindow(
                "",
                Window.Position.TOP_RIGHT,
                new NormalWindow());

            detailsWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/HelpDetailsContents");

            base.OnCreate();
        }
        protected override void OnSelect(int selectIndex)
        {
        }

        protected override void OnChangeIndex(int selectIndex)
        {
            // The index maps back to the title list in the same order used to build the menu.
            var title = HelpManager.Instance.GetTitles()[selectIndex];
            detailsWindow.SetTitle(title);

            var text = HelpManager.Instance.GetHelp(title);
            var displayText = "";
            var isHighlighted = false;
            for (int i = 0; i < text.Length; i++)
            {
                var c = text[i];
                // Each '*' toggles highlighting: odd ones open an orange colour tag with a square
                // mark, and even ones close it. For example, 'a*b*c' becomes
                // 'a<color=orange>■b</color>c'.
                if (c == '*')
                {
                    isHighlighted = !isHighlighted;
                    displayText += isHighlighted ? "<color=orange>■" : "</color>";
                }
                else
                {
                    displayText += c;
                }
            }

            detailsWindow.Contents.GetComponentInChildren<Text>().text =
                UIUtils.TextToLines(
                    displayText);
        }
    }
}
