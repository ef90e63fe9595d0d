/*
 * Opens a dialog with the ability trainer: a menu offering an explanation or an upgrade, stacked
 * with a greeting window. Choosing the explanation pushes another text dialog. Choosing the
 * upgrade opens a selection list of the unit's abilities, and picking one sends a level-up command
 * for that ability's id. Backing out of the first window group sends a command to run the next NPC
 * action.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// アビリティ管理窓を開くFunction
    /// </summary>
    public class OpenAbilityManagerFunction : GameCommandFunction<Server.OpenAbilityManagerCommand>
    {
        protected override void OnExecute(Server.OpenAbilityManagerCommand command)
        {
            var group = new StackWindowGroup(true);
            // Only this group registers the back observer, so the explanation group built in
            // SelectHelp requests no NPC action when it is closed.
            group.RegisterBackObservers(() => SendCommand(new Client.ExecuteNextNpcActionCommand()));

            ListWindow selectWindow;
            selectWindow = new ListWindow("メニュー", 200, 85, int.MaxValue);
            selectWindow.Add(new SimpleSelectUIElement("アビリティとは?", SelectHelp));
            selectWindow.Add(new SimpleSelectUIElement("アビリティの強化", SelectConfirm));
            group.Add(selectWindow);

            var dialogWindow = new ListWindow("技術講師", 480, 120, int.MaxValue);
            dialogWindow.SetPosition(90, 320);
            dialogWindow.Add(new TextUIElement("アビリティの事なら私に聞いてくれ。", GUIPrefabPath.FULL_TEXT_LIST_ELEMENT));
            group.Add(dialogWindow);

            UIFactory.Instance.Create(group);
        }

        /// <summary>
        /// アビリティの説明を選択した時の処理
        /// </summary>
        private void SelectHelp()
        {
            var group = new StackWindowGroup(true);
            var dialogWindow = new ListWindow("技術講師", 480, 120, int.MaxValue);
            dialogWindow.SetPosition(90, 320);
            dialogWindow.Add(new TextUIElement("アビリティはクラスごとにそれぞれ存在するんだ。\nそのままでも使えるが、強化をすることでより強力になるぞ。", GUIPrefabPath.FULL_TEXT_LIST_ELEMENT));
            group.Add(dialogWindow);
            UIFactory.Instance.Create(group);
        }

        /// <summary>
        /// 強化するアビリティを選択した時の処理
        /// </summary>
        private void SelectConfirm()
        {
            UIFactory.CreateAbilitySelectWindow("アビリティ選択", UnitComp.Abilities, OnSelectAbility, true);
        }

        private void OnSelectAbility(AbilityView ability)
        {
            SendCommand(new Client.UpAbilityLevelCommand(ability.Id));
        }
    }
}
