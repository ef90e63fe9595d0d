/*
 * Displays the friend array passed in at construction, most recent last access first. Each row
 * shows class, level and either an in-play label or how long ago the friend was last seen.
 * Choosing a row stacks a FriendInfoUI. When that reports true, this list closes too, so it is not
 * left showing a removed friend.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class FriendListUI : BaseUI
    {
        readonly AbilityView ability;
        List<FriendData> friends;

        private ListWindow selectFriendWindow;

        public FriendListUI(FriendData[] friends)
        {
            // A null array gives an empty list, so Count and the title work with no friends.
            this.friends = new List<FriendData>();
            if (null != friends)
            {
                this.friends.AddRange(friends);
            }

            this.friends.Sort(SortFriend);
        }

        protected override void OnCreate()
        {
            selectFriendWindow = AddWindow(
                "フレンド一覧 (" + friends.Count + "/" + FriendData.LIMIT + ")",
                Window.Position.TOP_LEFT,
                new ListWindow(this, 7));

            selectFriendWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/FriendListContents");

            // No change-index callback is passed, because this screen has no details panel to
            // update.
            selectFriendWindow.InitializeList(
                selectFriendWindow.Contents.transform,
                "prefabs/NewUI/Contents/SelectListItems/FriendSelect",
                friends.Count,
                null,
                OnSelectItem,
                OnRefresh);
        }

        void OnSelectItem(int selectIndex)
        {
            UIManager.Instance.CreateStackUI(
                new FriendInfoUI(
                    friends[selectIndex],
                    (isNeedBack) =>
                    {
                        if (isNeedBack)
                        {
                            Back();
                        }
                    }));
        }

        void OnRefresh(int index, GameObject elemObj)
        {
            // Rows past the end of the list are left as they are.
            if (index >= friends.Count)
            {
                return;
            }

            var friend = friends[index];

            string state = ConversionTypeUtils.ClassToDisplay(friend.ClassType) + "　LV." + friend.Level + " ";
            if (friend.IsActive)
            {
                state += "プレイ中";
            }
            else
            {
                // The time since last access picks one label: 30 days or more, 7 to 29 days, 1 to
                // 6 days shown as days, under a day shown as hours, or under an hour shown as
                // minutes. For example, 2 days 5 hours shows 2 days, and 0 days 0 hours 40 minutes
                // shows 40 minutes.
                var span = DateTime.Now - friend.LastAccessDate;
                if (span.Days >= 7)
                {
                    if (span.Days >= 30)
                    {
                        state += "30日以上前";
                    }
                    else
                    {
                        state += "一週間以上前";
                    }
                }
                else
                {
                    if (span.Days == 0)
                    {
                        if (span.Hours > 0)
                        {
                            state += span.Hours + "時間前";
                        }
                        else
                        {
                            state += span.Minutes + "分前";
                        }
                    }
                    else
                    {
                        state += span.Days + "日前";
                    }
                }
            }

            elemObj.GetComponentInNamedChild<Text>("NameText", false).text = friend.Name;
            elemObj.GetComponentInNamedChild<Text>("OptionText", false).text = state;
        }

        protected override void OnReturn()
        {
        }

        /// <summary>
        /// Sorts descending by LastAccessDate, so the most recently seen friend comes first.
        /// </summary>
        static int SortFriend(FriendData a, FriendData b)
        {
            return b.LastAccessDate.CompareTo(a.LastAccessDate);
        }
    }
}
