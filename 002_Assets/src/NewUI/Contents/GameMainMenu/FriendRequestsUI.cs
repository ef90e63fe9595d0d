/*
 * Lists pending friend requests by requester name. Choosing one stacks a FriendRequestUI, whose
 * close callback backs out of this list once the request has been answered, so a handled request
 * does not stay listed. OnReturn only asks the list to redraw its rows from the same requests
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class FriendRequestsUI : BaseUI
    {
        List<FriendRequestData> requests;

        private ListWindow requestsWindow;

        public FriendRequestsUI(FriendRequestData[] requests)
        {
            // A null array is treated as no requests.
            this.requests = new List<FriendRequestData>();
            if (null != requests)
            {
                this.requests.AddRange(requests);
            }
        }

        protected override void OnCreate()
        {
            requestsWindow = AddWindow(
                "フレンド申請",
                Window.Position.TOP_LEFT,
                new ListWindow(this, 10));

            requestsWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/InventoryContents");

            // The row count is fixed from requests.Count here; this class never removes entries
            // afterwards.
            requestsWindow.InitializeList(
                requestsWindow.Contents.transform,
                "prefabs/NewUI/Contents/SelectListItems/TextSelect",
                requests.Count,
                OnChangeIndex,
                OnSelectItem,
                OnRefresh);
        }

        void OnSelectItem(int selectIndex)
        {
            var request = requests[selectIndex];

            UIManager.Instance.CreateStackUI(new FriendRequestUI(request, () =>
            {
                Back();
            }));
        }

        void OnRefresh(int index, GameObject elemObj)
        {
            // Indexes past the end leave the row as it is.
            if (index >= requests.Count)
            {
                return;
            }

            var request = requests[index];
            elemObj.GetComponent<Text>().text = request.Name;
        }

        void OnChangeIndex(int index)
        {
        }

        protected override void OnReturn()
        {
            requestsWindow.RequestRefresh();
        }
    }
}
