/*
 * Shows one quest's details, namely its condition, reward, progress and clear count, in a list
 * window with an OK button that backs out of the group.
 */
using UnityEngine;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// クエストの状態を開く機能
    /// </summary>
    public class OpenQuestStatusFunction : GameCommandFunction<OpenQuestStatusCommand>
    {
        /// <summary>
        /// クエストの状態を開く機能が実行された時の挙動
        /// </summary>
        /// <param name="command">クエストの状態を開くコマンド</param>
        protected override void OnExecute(OpenQuestStatusCommand command)
        {
            // Details is read without a null check, so the command must carry it.
            var window = new StackWindowGroup();
            // 閉じたら、送る前にロックしたクエスト一覧の選択を戻す
            window.RegisterBackObservers(() => NewUI.BaseUI.RootCanvas.GetComponentInChildren<NewUI.ElementSelectorComponent>().Unlock());
            var listWindow = new ListWindow(command.Details.Title, 350, 140, int.MaxValue);
            listWindow.SetPosition(5, 5);
            listWindow.Add(new TextUIElement("【条件】" + command.Details.ClearCondition, ""));
            listWindow.Add(new TextUIElement("【報酬】" + command.Details.Prize, ""));
            listWindow.Add(new TextUIElement("【進行】" + command.Details.Process, ""));
            listWindow.Add(new TextUIElement("【クリア回数】" + command.Details.CompletedCount, ""));
            // OK uses the group's own Back method as its select action.
            listWindow.Add(new SimpleSelectUIElement("OK", window.Back));
            window.Add(listWindow);

            UIFactory.Instance.Create(window);
        }
    }
}
