/*
 * Menu listing recipes by the names of the items they make. A bottom-right details window follows
 * the cursor and shows the material with owned and required counts, the success ratio and the
 * description. Selecting a recipe pushes a CookingInfoUI for it, and closing the menu runs the
 * caller's close callback.
 */
using System.Collections.Generic;
using Client;

namespace NewUI
{
    public class CookingMainUI : TextMenuUI
    {
        private readonly List<CookingRecipe> menu;
        private System.Action closeCallback;
        private NormalWindow detailsWindow;

        public CookingMainUI(List<CookingRecipe> menu, System.Action closeCallback) : base("合成ボックス")
        {
            this.menu = menu;
            this.closeCallback = closeCallback;

            // Names are added in menu order, so a menu option index is also the recipe's index in
            // menu.
            var recipeList = new List<string>();
            foreach (var recipe in this.menu)
            {
                var detailNote = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(recipe.CreateItemTypeId);
                recipeList.Add(detailNote.Name);
            }
            Initialize(recipeList.ToArray());
        }

        protected override void OnCreate()
        {
            base.OnCreate();
            this.detailsWindow = AddWindow<NormalWindow>("", Window.Position.BOTTOM_RIGHT, new NormalWindow());
            this.detailsWindow.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");

            // Shows the first recipe before any index change arrives.
            RefreshDetails(0);
        }

        protected override void OnSelect(int selectIndex)
        {
            // The selector is locked before the CookingInfoUI is stacked on top.
            LockSelector();
            var recipe = this.menu[selectIndex];
            UnityEngine.Debug.LogWarning("recipe: " + recipe.CreateItemTypeId);
            UIManager.Instance.CreateStackUI(new CookingInfoUI(recipe));
        }

        protected override void OnClose()
        {
            base.OnClose();
            // Runs after the base close handling.
            this.closeCallback();
        }

        protected override void OnChangeIndex(int index)
        {
            // Drops -1, meaning no selection. An index equal to menu.Count passes this check, but
            // RefreshDetails then returns.
            if (index < 0 || index > this.menu.Count) { return; }

            RefreshDetails(index);
        }

        private void RefreshDetails(int idx)
        {
            // Also returns when called before OnCreate has made the details window, and at index 0
            // of an empty menu.
            if (this.detailsWindow == null || idx >= this.menu.Count) { return; }
            var recipe = this.menu[idx];
            var detailsText = this.detailsWindow.Contents.GetComponentInNamedChild<UnityEngine.UI.Text>("DetailsText", false);
            var item = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(recipe.CreateItemTypeId);
            var material = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(recipe.MaterialItemTypeId);
            var materialItem = Unit.Inventory.GetItemByTypeId(recipe.MaterialItemTypeId);
            var materialCount = materialItem == null ? 0 : materialItem.Count;
            this.detailsWindow.SetTitle(item.Name);
            detailsText.text = "【材料】" + material.Name + "(" + materialCount + "/" + recipe.Count + ")" + "\n";
            detailsText.text += "【成功率】" + recipe.SuccessRatio + "%\n";
            detailsText.text += "【説明】" + item.Details + "\n";
        }
    }
}
