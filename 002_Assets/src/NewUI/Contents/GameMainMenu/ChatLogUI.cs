/*
 * Shows the game log in a scroll window that keeps up with new entries while it is open. OnCreate
 * subscribes OnAddLog before it sizes the window from the current log count. OnRefresh fills each
 * visible row by index. OnClose removes the subscription and clears GameEnvironment.IsLogMenu,
 * which OnCreate and OnReturn set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class ChatLogUI : BaseUI
    {
        /// <summary>
        /// Number of rows visible at once in the scroll window; the total row count comes from the
        /// log itself.
        /// </summary>
        const int SHOW_COUNT = 16;

        private ScrollWindow logWindow;
        private GameObject newTextObj;

        protected override void OnCreate()
        {
            GameLog.Instance.RegisterAddObservers(OnAddLog);

            logWindow = AddWindow(
                "チャットログ",
                Window.Position.TOP_LEFT,
                new ScrollWindow(this, SHOW_COUNT, GameLog.instance.GetAll().Count, OnRefresh));

            logWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/ChatLogContents");
            logWindow.CreateElements("prefabs/NewUI/Contents/SelectListItems/TextSelect", false);
            logWindow.RegisterBottomCallback(OnBottom);

            newTextObj = logWindow.Contents.GetComponentInNamedChild<Text>("NewText", false).gameObject;
            newTextObj.SetActive(false);

            GameEnvironment.IsLogMenu = true;
        }

        protected override void OnReturn()
        {
            GameEnvironment.IsLogMenu = true;
        }

        void OnRefresh(int index, GameObject elemObj)
        {
            var log = GameLog.instance.Get(index);
            // An index with no log entry blanks the row instead of reading fields from a null
            // entry.
            if (log == null)
            {
                elemObj.GetComponent<Text>().text = "";
                return;
            }
            elemObj.GetComponent<Text>().text = UIUtils.SetTextColor(
                log.t1,
                UIUtils.GetColor(log.t2));
        }

        void OnAddLog(Pair<string, GameLogType> log)
        {
            // A false result from Add shows the NewText marker, and it stays visible until the
            // bottom callback registered in OnCreate hides it.
            if (!logWindow.Add())
            {
                newTextObj.SetActive(true);
            }
        }

        void OnBottom()
        {
            newTextObj.SetActive(false);
        }

        protected override void OnClose()
        {
            base.OnClose();
            GameLog.instance.UnregisterAddObservers(OnAddLog);
            GameEnvironment.IsLogMenu = false;
        }
    }
}
