/*
 * Updates one enemy-history entry by type id. A matching entry gets its defeat count overwritten
 * and the method returns; otherwise the server's entry is appended.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// エネミー初見リスト更新するFunction
    /// </summary>
    public class UpdateEnemyHistoryFunction : GameCommandFunction<Server.UpdateEnemyHistoryCommand>
    {
        protected override void OnExecute(Server.UpdateEnemyHistoryCommand command)
        {
            // Expects StaticParams.EnemyHistory to have been created, as the full history load
            // does.
            foreach(var history in StaticParams.EnemyHistory)
            {
                if(history.TypeId == command.History.TypeId)
                {
                    // 同じIdがあったら置き換える
                    history.DefeatedCount = command.History.DefeatedCount;
                    return;
                }
            }
            StaticParams.EnemyHistory.Add(command.History);
        }
    }
}
