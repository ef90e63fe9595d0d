/*
 * Replaces the player unit's status view with the one from the server; when no player unit exists,
 * the received status is dropped.
 */
namespace CommandFunction
{
    using Server;
    using UI;

    /// <summary>
    /// ステータスの取得応答.
    /// </summary>
    public class StatusFunction : GameCommandFunction<StatusCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(StatusCommand command)
        {
            if (UnitController.UnitComp != null)
            {
                UnitController.UnitComp.UnitStatus = command.View;
            }
        }
    }
}
