/*
 * Handles the server's result for linking an account on the title screen. It first ends the
 * association loading indicator, then maps the result code to exactly one stacked message with the
 * same title. Only the success message passes a callback, and that callback clears every stacked
 * UI. The three known error codes each get their own text, and no callback is passed for them.
 */
using UnityEngine;
using UnityEngine.UI;
using Client;
using Server;
using NewUI;
using CommandFunction;

namespace CommandFunction
{
    /// <summary>
    /// アカウント紐付け結果のコマンド機能
    /// </summary>
    public class AssociationAccountResultFunction : TitleCommandFunction<AssociationAccountResultCommand>
    {
        /// <summary>
        /// アカウント紐付け結果のコマンドが実行された時の挙動
        /// </summary>
        /// <param name="command">アカウント紐付け結果のコマンド</param>
        protected override void OnExecute(AssociationAccountResultCommand command)
        {
            // Loading ends before any message is built, so the indicator is gone whatever the
            // result.
            LoadingComponent.Instance.EndLoad(LoadType.ASSOCIATION_ACCOUNT);

            //Show Result Message
            if (command.Result == AssociationAccountResultCommand.ResultType.SUCCESS)
            {
                UIManager.Instance.CreateStackUI(
                    new MessageUI(
                        "データの引継ぎ",
                        "アカウント登録に成功しました。",
                        () =>
                        {
                            // Dismissing the success message removes the whole UI stack, not just
                            // this message.
                            UIManager.Instance.DestroyAllStackUI();
                        }));
            }
            else if (command.Result == AssociationAccountResultCommand.ResultType.ID_ALREADY_USED)
            {
                UIManager.Instance.CreateStackUI(
                    new MessageUI(
                        "データの引継ぎ",
                        "既に使用されているIDです。",
                        null));
            }
            else if (command.Result == AssociationAccountResultCommand.ResultType.LENGTH_ERROR)
            {
                UIManager.Instance.CreateStackUI(
                    new MessageUI(
                        "データの引継ぎ",
                        "IDとPASSWORDは4文字以上必要です。",
                        null));
            }
            else if (command.Result == AssociationAccountResultCommand.ResultType.ALREADY_ASSOCIATION)
            {
                UIManager.Instance.CreateStackUI(
                    new MessageUI(
                        "データの引継ぎ",
                        "既にアカウント登録済みです。",
                        null));
            }
            else
            {
                // Any ResultType value not matched above lands here, including SUCCESS-like codes
                // the branches do not name.
                UIManager.Instance.CreateStackUI(
                    new MessageUI(
                        "データの引継ぎ",
                        "不明なエラーが発生しました。",
                        null));
            }
        }
    }
}
