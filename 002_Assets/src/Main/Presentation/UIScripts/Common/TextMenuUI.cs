/*
 * Shows a titled list window whose rows are the strings of a menu array, and leaves the confirm
 * handler to subclasses. The constructor stores the title. Initialize must supply the array before
 * OnCreate runs, because OnCreate sizes the list by menu.Length and OnRefresh indexes into the
 * same array.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    /// <summary>
    /// テキストのメニューを表示する
    /// </summary>
    public abstract class TextMenuUI : GameUI
    {
        private ListWindow selectWindow;
        private string title;
        private string[] menu;

        /// <summary>
        /// 決定押下時
        /// </summary>
        /// <param name="selectIndex">選択位置</param>
        protected abstract void OnSelect(int selectIndex);

        public TextMenuUI(string title)
        {
            this.title = title;
        }

        protected void Initialize(string[] menu)
        {
            this.menu = menu;
        }

        protected override void OnCreate()
        {
            // The window and its list both get one row per menu string, so a three-entry menu
            // gives a count of 3 in each call.
            this.selectWindow = AddWindow<ListWindow>(this.title, Window.Position.TOP_LEFT, new ListWindow(this, this.menu.Length));

            this.selectWindow.CreateContents("prefabs/NewUI/Contents/TextListContents");
            this.selectWindow.InitializeList(this.selectWindow.Contents.transform, "prefabs/NewUI/Contents/SelectListItems/TextSelect", this.menu.Length, OnChangeIndex, OnSelect, OnRefresh);
        }

        protected override void OnReturn() {}

        private void OnRefresh(int index, GameObject elemObj)
        {
            var text = elemObj.GetComponent<Text>();
            // Each row's Text shows the menu string at the row's index, so the index must lie
            // within the array.
            text.text = this.menu[index];
        }

        /// <summary>
        /// 選択位置をかえた時
        /// </summary>
        protected virtual void OnChangeIndex(int index) {}
    }
}
