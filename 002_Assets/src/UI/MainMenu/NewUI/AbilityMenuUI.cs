/*
 * Main-menu screen that lists the unit's abilities, together with a details pane, a key-help
 * footer and the status window. Confirming a field-usable ability whose target type is selectable
 * opens a target-selection UI on the stack. Pressing the select key marks the highlighted ability
 * as a move source. The next confirm then swaps that ability with the confirmed row, updates the
 * local list, redraws it and sends a ChangeAbilityIndexCommand through the network component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    /// <summary>
    /// アビリティメニュー
    /// </summary>
    public class AbilityMenuUI : GameUI
    {
        ListWindow selectAbilityWindow;
        NormalWindow detailsWindow;
        NormalWindow footerHelpWindow;
        /// <summary>
        /// True between a select-key press and the next confirm; while it is set, confirming swaps
        /// abilities instead of using one.
        /// </summary>
        bool isChangeIndexMode = false;
        /// <summary>
        /// List index of the ability being moved.
        /// </summary>
        int changeIndexSrc;

        protected override void OnCreate()
        {
            this.selectAbilityWindow = AddWindow<ListWindow>("アビリティ", Window.Position.TOP_LEFT, new ListWindow(this, 10));
            this.selectAbilityWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/AbilityContents");

            this.detailsWindow = AddWindow<NormalWindow>("", Window.Position.BOTTOM_LEFT, new NormalWindow());
            this.detailsWindow.CreateContents("prefabs/NewUI/Contents/DetailsContents");
            this.footerHelpWindow = AddWindow<NormalWindow>("", Window.Position.BOTTOM_RIGHT, new NormalWindow());
            this.footerHelpWindow.CreateContents("prefabs/NewUI/Contents/FooterHelpContents");
            this.footerHelpWindow.Contents.GetComponentInChildren<Text>().text = KeyConfig.SELECT + "キーで選択後、移動先で" + KeyConfig.ENTER + "を押すことで並び替えができます。";

            AddStatusWindow();
            // One list item is created per ability. OnUpdate is then hooked to the list window's
            // per-frame callback so the select key can be caught.
            this.selectAbilityWindow.InitializeList(this.selectAbilityWindow.Contents.transform, "prefabs/NewUI/Contents/SelectListItems/InventorySelect", Unit.Abilities.Count, OnChangeIndex, OnSelectItem, OnRefresh);
            this.selectAbilityWindow.WindowComponent.RegisterUpdateCallback(OnUpdate);
        }

        private void OnSelectItem(int selectIndex)
        {
            if (this.isChangeIndexMode)
            {
                this.isChangeIndexMode = false;
                var ability = Unit.Abilities[selectIndex];
                // Example: source 1 and confirmed row 4 exchange Abilities[1] and Abilities[4].
                // Confirming the source row itself leaves the list unchanged but still sends the
                // command.
                Unit.Abilities[selectIndex] = Unit.Abilities[this.changeIndexSrc];
                Unit.Abilities[this.changeIndexSrc] = ability;
                this.selectAbilityWindow.RequestRefresh();
                NetworkComponent.Instance.SendCommand(new Client.ChangeAbilityIndexCommand(this.changeIndexSrc, selectIndex));
                return;
            }

            var selectedAbility = Unit.Abilities[selectIndex];
            // Battle-only abilities, and target types other than the three selectable ones, do
            // nothing on confirm.
            if (selectedAbility.IsBattleOnly == false)
            {
                //決定時アクション
                switch (selectedAbility.TargetType)
                {
                    case TargetUnitType.ONLY_SELECT:
                    case TargetUnitType.SELECT_OTHER:
                    case TargetUnitType.SELECT:
                        UIManager.Instance.CreateStackUI(new SelectTargetUI(selectedAbility));
                        break;
                }
            }
        }

        void OnUpdate()
        {
            if (this.isChangeIndexMode == false && KeyManager.Instance.IsPressedOnce(KeyConfig.SELECT))
            {
                this.isChangeIndexMode = true;
                // The selector's index is relative to the visible page, so adding the scroll
                // offset gives the ability index: offset 3 and row 2 mark ability 5.
                this.changeIndexSrc = this.selectAbilityWindow.Offset + this.selector.Current.Index;
                this.selectAbilityWindow.RequestRefresh();
            }
        }

        private void OnRefresh(int index, GameObject elemObj)
        {
            // Rows past the end of the ability list are left as they are.
            if (index >= Unit.Abilities.Count) { return; }

            // Only the marked source row gets the 移動中 prefix.
            var isChangeIdx = this.isChangeIndexMode && this.changeIndexSrc == index;
            var ability = Unit.Abilities[index];
            var text = elemObj.GetComponent<Text>();
            text.text = (isChangeIdx ? "[移動中]" : "") + ability.Name;
            var countText = elemObj.GetComponentInNamedChild<Text>("CountText", false);
            countText.text = ability.NeedAp + " AP";
        }

        private void OnChangeIndex(int index)
        {
            var detailsText = this.detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText", false);
            // A negative index means nothing is selected; the pane then shows the 未選択 title and
            // empty details.
            if (index >= 0)
            {
                var ability = Unit.Abilities[index];
                this.detailsWindow.SetTitle(ability.Name);
                var detailNote = DetailNoteList.Instance.GetByType(DetailNoteType.ABILITY).GetById(ability.Id);
                detailsText.text = detailNote.Details;
            }
            else
            {
                this.detailsWindow.SetTitle("未選択");
                detailsText.text = "";
            }
        }

        protected override void OnReturn()
        {
            // Redraws every visible row, so the names and AP shown match the current ability list.
            this.selectAbilityWindow.RequestRefresh();
        }
    }
}
