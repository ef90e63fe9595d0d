/*
 * Starts a timed gauge on the unit named by the owner id, using the command's start time, span and
 * type; a TelePo gauge also plays a sound on that unit.
 */
namespace CommandFunction
{
	using Client;
	using Server;
	using UI;

	/// <summary>
	/// ゲージスタート命令.
	/// </summary>
	public class StartUnitGaugeFunction : GameCommandFunction<StartUnitGaugeCommand>
	{
		/// <summary>
		/// 実行.
		/// </summary>
		protected override void OnExecute(StartUnitGaugeCommand command)
		{
			//OwnerIdで対象を探す.
			var owner = this.FieldComp.GetElementById(command.OwnerId) as UnitComponent;

			if (owner == null)
			{
				return;
			}

			//ゲージ開始.
			owner.StartUnitGauge(command.StartTime, command.Span, command.GaugeType);

			if (command.GaugeType == UnitTimeGaugeType.TelePo)
			{
				SoundManager.Instance.PlaySE(Sound.SE.SE_U01, owner.gameObject, true);
			}
		}
	}
}
