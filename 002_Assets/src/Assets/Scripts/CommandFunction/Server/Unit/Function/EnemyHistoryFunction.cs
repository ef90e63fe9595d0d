/*
 * Rebuilds the shared enemy-history list from the server's array, copying the entries in order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// エネミー初見リストを取得するFunction
    /// </summary>
    public class EnemyHistoryFunction : GameCommandFunction<Server.EnemyHistoryCommand>
    {
        protected override void OnExecute(Server.EnemyHistoryCommand command)
        {
            // A new list is assigned on every call, so earlier entries are dropped. A null array
            // leaves the list empty rather than null.
            StaticParams.EnemyHistory = new List<EnemyHistoryInfo>();
            if(command.Histories != null)
            {
                for(int i=0; i<command.Histories.Length; i++)
                {
                    StaticParams.EnemyHistory.Add(command.Histories[i]);
                }
            }
        }
    }
}
