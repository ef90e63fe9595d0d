/*
 * Hides the gauge of the unit named by the owner id; a missing id or a non-unit element makes the
 * command do nothing.
 */
namespace CommandFunction
{
	using Server;
	using UI;

	/// <summary>
	/// ゲージ停止処理.
	/// </summary>
	public class StopUnitGaugeFunction : GameCommandFunction<StopUnitGaugeCommand>
	{
		/// <summary>
		/// 実行.
		/// </summary>
		protected override void OnExecute(StopUnitGaugeCommand command)
		{
			//OwnerIdで対象を探す.
			var owner = this.FieldComp.GetElementById(command.OwnerId) as UnitComponent;
			if (owner != null)
			{
				owner.HideUnitGauge();
			}
		}
	}
}
