/*
 * Registers a whole battle roster at once. Every player id is added to the battle controller on
 * the player team, then every enemy id on the enemy team, in list order.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// 戦闘に参加することで戦闘の対象となるUnitを追加するFunction
    /// </summary>
    public class BattleMemberFunction : GameCommandFunction<Server.BattleMemberCommand>
    {
        protected override void OnExecute(Server.BattleMemberCommand command)
        {
            // Requires the battle UI and its GameObject to exist, and both id lists to be
            // non-null.
            var controller = GameStateComp.BattleUI.GameObject.GetComponent<BattleController>();

            foreach(var id in command.PlayerIds)
            {
                controller.AddUnit(BattleTeamType.PLAYER, id);
            }

            foreach(var id in command.EnemyIds)
            {
                controller.AddUnit(BattleTeamType.ENEMY, id);
            }
        }
    }
}
