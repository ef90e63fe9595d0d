/*
 * Removes one unit from the given team of the open battle controller, the counterpart to adding a
 * member. It expects the battle UI and its GameObject to exist.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// 戦闘に参加することで戦闘の対象となるUnitを排除するFunction
    /// </summary>
    public class RemoveBattleMemberFunction : GameCommandFunction<Server.RemoveBattleMemberCommand>
    {
        protected override void OnExecute(Server.RemoveBattleMemberCommand command)
        {
            var controller = GameStateComp.BattleUI.GameObject.GetComponent<BattleController>();
            controller.RemoveUnit(command.TeamType, command.UnitId);
        }
    }
}
