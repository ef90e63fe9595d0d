/*
 * Handles a battle-start command by looking up the owner and target units on the field and marking
 * both as in battle. Each unit turns to face the other only if it was not already in battle. The
 * owner must exist, but the target may be missing. When the owner id matches UnitComp's element
 * id, the follow camera may switch to the target and the game state enters battle.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// 戦闘開始を通知するFunction
    /// </summary>
    public class BattleStartFunction : GameCommandFunction<Server.BattleStartCommand>
    {
        protected override void OnExecute(Server.BattleStartCommand command)
        {
            var owner = FieldComp.GetElementById(command.OwnerId) as UnitComponent;
            var target = FieldComp.GetElementById(command.TargetId) as UnitComponent;
            // With no owner, processing stops before any change, so the target is not flagged
            // either.
            if(owner == null)
            {
                return;
            }

            owner.AddChatPopup("!", true);

            // The owner turns only when first entering battle mode, so a unit already fighting
            // keeps its facing.
            if(!owner.IsBattleMode && target != null)
            {
                var targetDirection = owner.GetDirection(target.Position);
                owner.ChangeDirection(targetDirection);
            }
            owner.IsBattleMode = true;

            // 相手の方向を固定するする
            // 「!」の吹き出しをだした後だと表示されなくなる為
            if(target != null && !target.IsBattleMode)
            {
                var ownerDirection = target.GetDirection(owner.Position);
                target.ChangeDirection(ownerDirection);
            }
            if(target != null)
            {
                target.IsBattleMode = true;
            }

            if(command.OwnerId == UnitComp.ElementId)
            {
                // 自分が戦闘相手になった場合はカメラのターゲットを切り替える
                if(command.LookAtTarget && target != null)
                {
                    Camera.main.gameObject.GetComponentInChildren<FollowCameraComponent>().Initialize(target);
                }
                GameStateComp.BattleStart();
            }
        }
    }
}
