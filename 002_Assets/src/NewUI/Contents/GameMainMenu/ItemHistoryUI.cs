/*
 * Lists the item type ids in StaticParams.ItemBook in ascending order. Each row and the details
 * panel take their name and description from the item note for that id. Sorting happens in
 * OnCreate before InitializeList, so the indices OnRefresh and OnChangeIndex see match the sorted
 * order. Selecting an entry does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class ItemHistoryUI : BaseUI
    {
        private ListWindow selectWindow;
        private NormalWindow detailsWindow;

        protected override void OnCreate()
        {
            // Sorts the shared list itself, so the ascending order remains after this screen
            // closes.
            StaticParams.ItemBook.Sort(SortId);

            selectWindow = AddWindow(
                "アイテム図鑑",
                Window.Position.TOP_LEFT,
                new ListWindow(
                    this,
                    10));

            selectWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/InventoryContents");

            detailsWindow = AddWindow(
                "",
                Window.Position.BOTTOM_LEFT,
                new NormalWindow());
            detailsWindow.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");

            selectWindow.InitializeList(
                selectWindow.Contents.transform,
                "prefabs/NewUI/Contents/SelectListItems/TextSelect",
                StaticParams.ItemBook.Count,
                OnChangeIndex,
                OnSelect,
                OnRefresh);
        }

        void OnSelect(int selectIndex)
        {
        }

        void OnRefresh(int index, GameObject elemObj)
        {
            // Rows past the end are left untouched.
            if (index >= StaticParams.ItemBook.Count)
            {
                return;
            }
            var itemId = StaticParams.ItemBook[index];
            var note = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(itemId);

            elemObj.GetComponent<Text>().text = note.Name;
        }

        void OnChangeIndex(int index)
        {
            var detailsText = detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText", false);
            // A negative index means no entry is highlighted, so the title shows the unselected
            // label and the text is cleared.
            if (index >= 0)
            {
                var itemId = StaticParams.ItemBook[index];
                var note = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(itemId);

                detailsWindow.SetTitle(note.Name);

                detailsText.text = note.Details;
            }
            else
            {
                detailsWindow.SetTitle("未選択");
                detailsText.text = "";
            }
        }

        protected override void OnReturn()
        {
        }

        /// <summary>
        /// Sorts ascending by id, so 4 comes before 12.
        /// </summary>
        static int SortId(int a, int b)
        {
            return a.CompareTo(b);
        }
    }
}
