/*
 * Adds one unit to the open battle's controller on the given team when the server reports a new
 * participant. If there is no battle UI, it only logs a warning.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// 戦闘に参加することで戦闘の対象となるUnitを追加するFunction
    /// </summary>
    public class AddBattleMemberFunction : GameCommandFunction<Server.AddBattleMemberCommand>
    {
        protected override void OnExecute(Server.AddBattleMemberCommand command)
        {
            // Both parts are checked, because either the battle UI wrapper or its GameObject can
            // be missing, and GetComponent on a null reference would throw.
            if(GameStateComp.BattleUI == null || GameStateComp.BattleUI.GameObject == null)
            {
                LogService.LogWarning("AddBattleMemberFunction.BattleUI == null");
                return;
            }

            var controller = GameStateComp.BattleUI.GameObject.GetComponent<BattleController>();
            controller.AddUnit(command.TeamType, command.UnitId);
        }
    }
}
