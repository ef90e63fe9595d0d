/*
 * Prepares for a stage move by locking the unit through GameEnvironment and then playing the
 * ready-to-move sound effect.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// 次のフィールドへの移動準備Function
    /// </summary>
    public class ReadyMoveStageFunction : CommandFunction<Server.ReadyMoveStageCommand>
    {
        protected override void OnExecute(Server.ReadyMoveStageCommand command)
        {
            GameEnvironment.LockUnit();
            SoundManager.Instance.PlaySE(Sound.SE.READY_MOVE_STAGE);
        }
    }
}
