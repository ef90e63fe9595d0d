/*
 * Confirmation menu for one recipe, titled with the name of the item it makes and offering craft
 * or cancel. A bottom-left details window lists the material with owned and required counts, the
 * success ratio and the item description. After a craft request, the server result triggers a
 * refresh so the owned count updates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class CookingInfoUI : TextMenuUI
    {
        private readonly CookingRecipe recipe;
        private NormalWindow detailsWindow;

        /// <summary>
        /// The title comes from the item notes, looked up by the recipe's created item type id.
        /// </summary>
        public CookingInfoUI(CookingRecipe recipe) : base(DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(recipe.CreateItemTypeId).Name)
        {
            this.recipe = recipe;
            Initialize(new string[] {"合成する", "キャンセル"});
        }

        protected override void OnCreate()
        {
            base.OnCreate();
            this.detailsWindow = AddWindow<NormalWindow>("", Window.Position.BOTTOM_LEFT, new NormalWindow());
            this.detailsWindow.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");

            RefreshDetails();
        }

        private void RefreshDetails()
        {
            var detailsText = this.detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText", false);
            var item = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(this.recipe.CreateItemTypeId);
            var material = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(this.recipe.MaterialItemTypeId);
            var materialItem = Unit.Inventory.GetItemByTypeId(this.recipe.MaterialItemTypeId);
            // An item missing from the inventory counts as 0. With none owned and a recipe count
            // of 5, the line shows (0/5).
            var materialCount = materialItem == null ? 0 : materialItem.Count;
            this.detailsWindow.SetTitle("詳細");
            detailsText.text = "【材料】" + material.Name + "(" + materialCount + "/" + this.recipe.Count + ")" + "\n";
            detailsText.text += "【成功率】" + this.recipe.SuccessRatio + "%\n";
            detailsText.text += "【説明】" + item.Details + "\n";
        }

        protected override void OnSelect(int selectIndex)
        {
            // The selector is locked for both choices. For crafting, it is unlocked through the
            // callback given to BeginLoad, not here.
            this.LockSelector();
            switch (selectIndex)
            {
                case 0:
                    LoadingComponent.Instance.BeginLoad(LoadType.REQUEST_COOKING, () => 
                    {
                        this.UnlockSelector();
                    });
                    // Registered before the command is sent. The handler refreshes the counts,
                    // then ends the load.
                    NetworkComponent.Instance.RegisterWaitResultCallback(WaitResultType.COOKING, () => 
                    {
                        RefreshDetails();
                        LoadingComponent.Instance.EndLoad(LoadType.REQUEST_COOKING);
                    });
                    NetworkComponent.Instance.SendCommand(new Client.RequestCookingCommand()
                    {
                        ItemId = this.recipe.CreateItemTypeId,
                    });
                    break;
                case 1:
                    this.Back();
                    break;
            }
        }
    }
}
