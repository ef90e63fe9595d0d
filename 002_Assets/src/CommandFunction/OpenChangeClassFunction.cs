/*
 * Drives the class-change guild NPC dialog. It shows a menu for help, the conditions and the
 * change itself, then sends the chosen class to the server after a local check and a confirmation.
 * The received command is kept in a field because the menu callbacks run later and all read it.
 * Every path that ends the dialog sends ExecuteNextNpcActionCommand so the NPC sequence can
 * continue: backing out, having no class to offer, or confirming a change.
 */
using UnityEngine;
using Client;
using Server;
using UnityEngine.UI;

namespace CommandFunction
{
    /// <summary>
    /// クラス変更のコマンド機能
    /// </summary>
    public class OpenChangeClassFunction : GameCommandFunction<OpenChangeClassCommand>
    {
        /// <summary>
        /// Set at the start of OnExecute. SelectConditions, SelectChangeClass and ChangeClass read
        /// it, so they only work after a command has arrived.
        /// </summary>
        private OpenChangeClassCommand m_command = null;

        /// <summary>
        /// クラス変更のコマンド機能が実行された時の挙動
        /// </summary>
        /// <param name="command">クラス変更のコマンド</param>
        protected override void OnExecute(OpenChangeClassCommand command)
        {
            m_command = command;

            // A null class list means nothing is offered. No menu is built, and the NPC sequence
            // still advances after the popup closes.
            if (m_command.UpperClasses == null)
            {
                UIFactory.ShowSimplePopup("転職", "転職可能なクラスが存在しないようです。", () =>
                {
                    SendCommand(new ExecuteNextNpcActionCommand());
                });

                return;
            }

            StackWindowGroup window = new StackWindowGroup();
            // Leaving the menu by going back also hands control back to the NPC sequence.
            window.RegisterBackObservers(() =>
            {
                SendCommand(new ExecuteNextNpcActionCommand());
            });

            ListWindow selectWindow = new ListWindow("メニュー", 200, 105, int.MaxValue);
            selectWindow.Add(new SimpleSelectUIElement("転職とは?", SelectHelp));
            selectWindow.Add(new SimpleSelectUIElement("転職条件を知りたい", SelectConditions));
            selectWindow.Add(new SimpleSelectUIElement("転職したい", SelectChangeClass));

            window.Add(selectWindow);

            ListWindow npcWindow = new ListWindow("転職ギルド", 480, 120);
            npcWindow.SetPosition(90, 320);
                
            npcWindow.Add(new TextUIElement("ここは転職ギルドです。\n何をお求めですか?",
                                            GUIPrefabPath.FULL_TEXT_LIST_ELEMENT));

            window.Add(npcWindow);
            UIFactory.Instance.Create(window);
        }

        /// <summary>
        /// 転職ギルドの説明の時の表示
        /// </summary>
        private void SelectHelp()
        {
            var window = new StackWindowGroup();

            ListWindow npcWindow = new ListWindow("転職ギルド", 480, 120);
            npcWindow.SetPosition(90, 320);
                
            npcWindow.Add(new TextUIElement("基本クラスには、それぞれ2種類の上位クラスが存在します。\n" +
                                            "特定の条件を達成することで、誰でも転職できますので、ぜひご利用ください。", GUIPrefabPath.FULL_TEXT_LIST_ELEMENT));

            window.Add(npcWindow);
            UIFactory.Instance.Create(window);
        }

        /// <summary>
        /// 転職条件の表示
        /// </summary>
        private void SelectConditions()
        {
            var window = new StackWindowGroup();
            // For example, with NeedLevel 30 and two items named A and B, this builds
            // "Lv.30の達成と、\nA, B\n上記が必要です。". The separator is added after every item except the
            // last.
            string condition = "Lv." + m_command.NeedLevel + "の達成と、\n";

            for (int i = 0; i < m_command.NeedItemTypes.Length; ++i)
            {
                int typeId = m_command.NeedItemTypes[i];
                var note = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(typeId);
                condition += note.Name + (i < m_command.NeedItemTypes.Length - 1 ? ", " : "");
            }

            condition += "\n上記が必要です。";

            ListWindow npcWindow = new ListWindow("転職ギルド", 480, 120);
            npcWindow.SetPosition(90, 320);
                
            npcWindow.Add(new TextUIElement(condition, GUIPrefabPath.FULL_TEXT_LIST_ELEMENT));

            window.Add(npcWindow);
            UIFactory.Instance.Create(window);
        }

        /// <summary>
        /// 転職可能なクラスの表示
        /// </summary>
        private void SelectChangeClass()
        {
            StackWindowGroup window = new StackWindowGroup();

            // The list size matches the number of offered classes, with one SelectClassUIElement
            // per class, and each element calls ChangeClass with its class.
            ListWindow selectWindow = new ListWindow("メニュー", 200, 105, m_command.UpperClasses.Length);

            foreach (var classType in m_command.UpperClasses)
            {
                selectWindow.Add(new SelectClassUIElement(classType, ChangeClass));
            }

            window.Add(selectWindow);

            ListWindow npcWindow = new ListWindow("転職ギルド", 480, 120);
            npcWindow.SetPosition(90, 320);
                
            npcWindow.Add(new TextUIElement("今あなたが転職できるクラスは以上になります。", GUIPrefabPath.FULL_TEXT_LIST_ELEMENT));

            window.Add(npcWindow);
            UIFactory.Instance.Create(window);
        }

        /// <summary>
        /// 実際に転職をする挙動
        /// </summary>
        /// <param name="type">PlayerClassType</param>
        private void ChangeClass(PlayerClassType type)
        {
            // Checks the requirements on the client before asking the server: the level must reach
            // NeedLevel, and every needed item type must be in the inventory. For example, level
            // 29 against NeedLevel 30 fails even with all items held.
            bool isSatisfy = UnitComp.Level >= m_command.NeedLevel;

            foreach (var typeId in m_command.NeedItemTypes)
            {
                if (UnitComp.Inventory.GetItemByTypeId(typeId) == null)
                {
                    isSatisfy = false;
                }
            }

            if (isSatisfy)
            {
                // After confirmation the change request is sent first, then every window is
                // cleared and the NPC sequence moves on. The cancel callback does nothing further.
                UIFactory.ConfirmPopup("最終確認", ConversionTypeUtils.ClassToDisplay(type) + "に転職しますか?\n※転職後は変更できません。", () =>
                {
                    SendCommand(new Client.ChangeClassCommand(type));
                    UIFactory.Instance.Clear();
                    SendCommand(new ExecuteNextNpcActionCommand());
                },
                () =>
                {
                    // Nothing
                });
            }
            else
            {
                UIFactory.ShowSimplePopup("転職", "条件を満たしていません。", null);
            }
        }
    }
}
