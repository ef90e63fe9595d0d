/*
 * Stores the received sub-status in the static parameters every time and also applies it to the
 * player unit when one exists, so the static copy holds it without a unit.
 */
namespace CommandFunction
{
    using Server;

    /// <summary>
    /// サブステータスの取得応答.
    /// </summary>
    public class SubStatusFunction : GameCommandFunction<SubStatusCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(SubStatusCommand command)
        {
            StaticParams.SubStatusView = command.SubStatus;

            //ユニットのステータス情報の更新.
            if (UnitController.UnitComp != null)
            {
                UnitController.UnitComp.SubStatus = command.SubStatus;
            }
        }
    }
}
