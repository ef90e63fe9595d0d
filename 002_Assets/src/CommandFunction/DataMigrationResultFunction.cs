/*
 * Handles the data-migration result. On success it overwrites the local SaveData.dat with the
 * returned login data. When the message is dismissed, SuccessAssociation clears all stacked UI and
 * opens the login screen. On failure it reports a nonexistent account, and the migration loading
 * indicator ends in both cases.
 */
using UnityEngine;
using Client;
using Server;
using NewUI;
using CommandFunction;

namespace CommandFunction
{
    /// <summary>
    /// データ移行の結果のコマンド機能
    /// </summary>
    public class DataMigrationResultFunction: GameCommandFunction<DataMigrationResultCommand>
    {
        /// <summary>
        /// データ移行の結果のコマンド機能が実行された時の挙動
        /// </summary>
        /// <param name="command">データ移行の結果のコマンド</param>
        protected override void OnExecute(DataMigrationResultCommand command)
        {
            if (command.IsSuccess)
            {
                // ローカルセーブのログインデータを上書き
                FileUtils.SaveFile("SaveData.dat", command.LoginData);
                UIManager.Instance.CreateStackUI(new MessageUI("データの引継ぎ", "データの引継ぎに成功しました。",
                                                               SuccessAssociation));
            }
            else
            {
                // Every failure is shown as a nonexistent account, since the command only exposes
                // IsSuccess here.
                UIManager.Instance.CreateStackUI(new MessageUI("データの引継ぎ", "存在しないアカウントです。", null));
            }

            LoadingComponent.Instance.EndLoad(LoadType.DATA_MIGRATION);
        }

        /// <summary>
        /// 紐付け成功時の処理
        /// </summary>
        private void SuccessAssociation()
        {
            // 現在あるUI全てを削除
            UIManager.Instance.DestroyAllStackUI();
            // ログイン画面に戻る
            UIManager.Instance.CreateStackUI(new LoginUI());
        }
    }
}
