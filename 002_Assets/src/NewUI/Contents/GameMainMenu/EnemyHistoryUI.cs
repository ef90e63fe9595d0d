/*
 * Lists recorded enemy types with the most defeated first, plus a details panel for the
 * highlighted entry. OnCreate sorts StaticParams.EnemyHistory before building the list, so the
 * indices OnRefresh and OnChangeIndex receive refer to the sorted order. Both look up the enemy's
 * note by TypeId in the enemy note list. Selecting an entry does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class EnemyHistoryUI : BaseUI
    {
        private ListWindow selectWindow;
        private NormalWindow detailsWindow;

        protected override void OnCreate()
        {
            // Sorts the shared list itself, not a copy, so the new order remains after this screen
            // closes.
            StaticParams.EnemyHistory.Sort(SortByDefeatedCount);

            selectWindow = AddWindow(
                "まもの図鑑",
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
                StaticParams.EnemyHistory.Count,
                OnChangeIndex,
                OnSelect,
                OnRefresh);
        }

        void OnSelect(int selectIndex)
        {
        }

        void OnRefresh(int index, GameObject elemObj)
        {
            // Rows past the end of the history are left untouched.
            if (index >= StaticParams.EnemyHistory.Count)
            {
                return;
            }
            var history = StaticParams.EnemyHistory[index];
            var note = DetailNoteList.Instance.GetByType(DetailNoteType.ENEMY).GetById(history.TypeId);

            elemObj.GetComponent<Text>().text = note.Name;
        }

        void OnChangeIndex(int index)
        {
            var detailsText = detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText", false);
            // A negative index means nothing is highlighted, so the panel shows the unselected
            // title and empty text.
            if (index >= 0)
            {
                var history = StaticParams.EnemyHistory[index];
                var note = DetailNoteList.Instance.GetByType(DetailNoteType.ENEMY).GetById(history.TypeId);

                detailsWindow.SetTitle(note.Name);

                // The defeat count line comes first, then the note's details; for example, a count
                // of 12 gives the label, 12 and a newline ahead of the details.
                detailsText.text = "討伐数: " + history.DefeatedCount + "\n";
                detailsText.text += note.Details;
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
        /// The arguments are compared in reverse to give descending order, so a count of 30 sorts
        /// before 5.
        /// </summary>
        static int SortByDefeatedCount(EnemyHistoryInfo a, EnemyHistoryInfo b)
        {
            return b.DefeatedCount.CompareTo(a.DefeatedCount);
        }
    }
}
