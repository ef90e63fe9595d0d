/*
 * Opens the workshop menu with enhancement and skill-check entries; backing out of its group
 * clears the log-menu flag and asks for the next NPC action. Enhancement lists the player's
 * combinable equipment and sends a combine-info request for the chosen item. Skill check requests
 * blacksmith skills only when the player's class is blacksmith.
 */
namespace CommandFunction
{
    using System.Collections.Generic;
    using Client;
    using Server;

    /// <summary>
    /// 作業台を開く.
    /// </summary>
    public class OpenWorkshopFunction : GameCommandFunction<OpenWorkshopCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(OpenWorkshopCommand command)
        {
            var group = new StackWindowGroup(true);
            group.RegisterBackObservers(() =>
            {
                GameEnvironment.IsLogMenu = false;
                this.SendCommand(new ExecuteNextNpcActionCommand());
            });
            var window = new ListWindow("作業台", 150, 85, int.MaxValue);
            window.Add(new SimpleSelectUIElement("強化", this.SelectCombineMenu));
            window.Add(new SimpleSelectUIElement("スキル確認", this.SelectCheckSkillMenu));
            group.Add(window);
            UIFactory.Instance.Create(group);
        }

        private void SelectCombineMenu()
        {
            var canCombineItems = new List<ItemView>();
            // Only items in the EQUIP category that also report CanCombine are offered, in the
            // order of the inventory's sorted list.
            foreach (var item in this.UnitComp.Inventory.GetSortedItems())
            {
                if (item.ItemCategory != ItemView.Category.EQUIP)
                {
                    continue;
                }

                if (item.CanCombine)
                {
                    canCombineItems.Add(item);
                }
            }
            UIFactory.CreateItemSelectWindow("強化アイテム選択", canCombineItems, this.ConfirmCombine, false, false, true);
        }

        private void ConfirmCombine(ItemView item)
        {
            // Only the item id is sent; the chosen item itself is not kept.
            this.SendCommand(new GetCombineInfoCommand(item.Id));
        }

        private void SelectCheckSkillMenu()
        {
            // Any other class gets a popup naming the blacksmith class instead of a server
            // request.
            if ((UnitComp.View as ElementView.Player).PlayerClassType == PlayerClassType.BlackSmith)
            {
                SendCommand(new GetBlackSmithSkillCommand());
                return;
            }
            else
            {
                UIFactory.ShowSimplePopup(
                    "スキル確認", "生産スキルは" + PlayerClassType.BlackSmith.ClassToDisplay() + "のみ利用できます。");
            }
        }
    }
}
