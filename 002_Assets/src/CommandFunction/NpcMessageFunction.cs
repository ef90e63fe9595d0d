/*
 * Shows an NPC's message with the game UI hidden. When the message is dismissed, it asks for the
 * next NPC action.
 */
using UnityEngine;
using Client;
using Server;
using NewUI;

namespace CommandFunction
{
    /// <summary>
    /// NPCのメッセージ機能
    /// </summary>
    public class NpcMessageFunction : GameCommandFunction<NpcMessageCommand>
    {
        /// <summary>
        /// NPCのメッセージ機能が実行された時の挙動
        /// </summary>
        /// <param name="command">NPCのメッセージのコマンド</param>
        protected override void OnExecute(NpcMessageCommand command)
        {
            GameStateComp.GameUI.Hide();
            UIManager.Instance.CreateStackUI(new MessageUI(command.Title, command.Message, () =>
                {
                    // 次のNPCならすぐに
                    SendCommand(new ExecuteNextNpcActionCommand());

                    // 他にNPCがないかもしれないのでGameUIを戻しておく
                    if (!command.HasNext)
                    {
                        // GameUI comes back only when HasNext is false; otherwise it stays hidden
                        // for the next NPC message.
                        GameStateComp.GameUI.Show();
                    }
                }));
        }
    }
}
