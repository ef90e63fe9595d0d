/*
 * Action menu for one inventory item offering use or drop, with details, status and equipment
 * windows. Each choice begins a loading state, registers a result callback that ends that load,
 * and then sends the command. The callback passed to BeginLoad backs out of this menu and calls
 * useCallback, so the caller can check whether the inventory changed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static UnitController;

namespace NewUI
{
    public class InventorySelectUI : GameUI
    {
        private ListWindow selectWindow;
        private NormalWindow detailsWindow;

        static readonly string[] MENU =
        {
            "つかう",
            "地面におく",
        };

        /// <summary>
        /// The item being acted on; it is also passed whole to ConversionUtils.ToDisplay for the
        /// details text.
        /// </summary>
        ItemView item;
        /// <summary>
        /// Supplied by the caller and run from the load callback; InventoryMenuUI uses it to decide
        /// whether to close its list.
        /// </summary>
        Action useCallback;

        public InventorySelectUI(ItemView item, Action useCallback)
        {
            this.item = item;
            this.useCallback = useCallback;
        }

        protected override void OnCreate()
        {
            selectWindow = AddWindow(
                item.Name,
                Window.Position.TOP_LEFT,
                new ListWindow(
                    this,
                    MENU.Length));

            selectWindow.CreateContents("prefabs/NewUI/Contents/TextListContents");

            detailsWindow = AddWindow(
                "",
                Window.Position.BOTTOM_LEFT,
                new NormalWindow());
            detailsWindow.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");

            AddStatusWindow();

            var equipsWindow = AddWindow(
                "そうび",
                Window.Position.BOTTOM_RIGHT,
                new NormalWindow());
            equipsWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/EquipsContents");

            selectWindow.InitializeList(
                selectWindow.Contents.transform,
                "prefabs/NewUI/Contents/SelectListItems/TextSelect",
                MENU.Length,
                OnChangeIndex,
                OnSelectItem,
                OnRefresh);
        }

        void OnSelectItem(int selectIndex)
        {
            // Input stays locked while the request is pending; the menu closes through Back in the
            // load callback.
            LockSelector();
            switch (selectIndex)
            {
                case (0):
                    {
                        // Order matters: the loading state begins and the USE_ITEM result callback
                        // is registered before the command is sent, so a quick result still finds
                        // both in place.
                        LoadingComponent.Instance.BeginLoad(
                        LoadType.USE_ITEM_WAIT,
                        () =>
                        {
                            Back();
                            useCallback();
                        });
                        NetworkComponent.Instance.RegisterWaitResultCallback(
                            WaitResultType.USE_ITEM,
                        () =>
                        {
                            LoadingComponent.Instance.EndLoad(LoadType.USE_ITEM_WAIT);
                        });
                        // Uses the item as a battle action of type ITEM from the unit's own
                        // element, carrying the item's Id.
                        NetworkComponent.Instance.SendCommand(
                            new Client.BattleActionCommand(UnitController.UnitComp.ElementId, BattleActionType.ITEM)
                                {
                                    ItemId = item.Id,
                                });
                    }
                    break;
                case (1):
                    {
                        // Same sequence for placing the item, with the PUT_ITEM load and result
                        // types.
                        LoadingComponent.Instance.BeginLoad(
                        LoadType.PUT_ITEM_WAIT,
                        () =>
                        {
                            Back();
                            useCallback();
                        });
                        NetworkComponent.Instance.RegisterWaitResultCallback(
                          WaitResultType.PUT_ITEM,
                          () =>
                          {
                              LoadingComponent.Instance.EndLoad(LoadType.PUT_ITEM_WAIT);
                          });
                        NetworkComponent.Instance.SendCommand(new Client.PutItemCommand(item.Id));
                    }
                    break;
            }
        }

        void OnRefresh(int index, GameObject elemObj)
        {
            elemObj.GetComponent<Text>().text = MENU[index];
        }

        void OnChangeIndex(int index)
        {
            var detailsText = detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText", false);
            // Every non-negative index shows the same item, since all options act on it. A
            // negative index shows the unselected title and clears the text.
            if (index >= 0)
            {
                detailsWindow.SetTitle(item.Name);

                var note = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(item.TypeId);
                detailsText.text = ConversionUtils.ToDisplay(note, item);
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
    }
}
