/*
 * Routes an incoming game message by its log type. Chat text pops up over the speaking field
 * element, and announcements create an on-screen announce. Every handled type is appended to the
 * live log lists and to the global game log. Log types not named in the switch are dropped without
 * effect.
 */
using UnityEngine;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// イベントのメッセージのコマンド機能
    /// </summary>
    public class MessageFunction : GameCommandFunction<MessageCommand>
    {
        /// <summary>
        /// イベントのメッセージのコマンド機能が実行された時の挙動
        /// </summary>
        /// <param name="command">イベントのメッセージのコマンド</param>
        protected override void OnExecute(MessageCommand command)
        {
            switch (command.LogType)
            {
                case GameLogType.CHAT:
                    {
                        // The speaker may not be present in the field; if so, the popup is skipped
                        // but the chat line is still logged as "Name: Text".
                        var elem = FieldComp.GetElementById(command.ElementId);
                        if (elem != null)
                        {
                            elem.AddChatPopup(command.Text, true);
                        }
                        AddGameLog(command.Name + ": " + command.Text, command.LogType);
                    }
                    break;

                case GameLogType.NORMAL_QUEST:
                case GameLogType.EDIT:
                case GameLogType.AC_QUEST:
                case GameLogType.TIMER:
                case GameLogType.BATTLE_PLAYER_LOG:
                case GameLogType.BATTLE_ENEMY_LOG:
                    AddGameLog(command.Text, command.LogType);
                    break;

                case GameLogType.ANNOUNCE:
                    {
                        AnnounceComponent.Create(command.Text);
                        AddGameLog(command.Text, command.LogType);
                    }
                    break;
            }
        }

        /// <summary>
        /// ゲームログに加える
        /// </summary>
        /// <param name="text">ログのテキスト</param>
        /// <param name="type">ログの種類</param>
        private void AddGameLog(string text, GameLogType type)
        {
            // Only log lists with IsAutoAddChat set receive the line. GetComponentsInChildren
            // without arguments skips inactive objects, so hidden log lists are not updated here,
            // while GameLog always is.
            foreach (var logList in OldBaseUI.RootCanvas.GetComponentsInChildren<LogListComponent>())
            {
                if (logList.IsAutoAddChat)
                {
                    logList.AddText(text, type);
                }
            }

            GameLog.Instance.AddLog(text, type);
        }
    }
}
