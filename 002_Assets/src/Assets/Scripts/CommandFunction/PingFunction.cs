namespace CommandFunction
{
	using Server;

	/// <summary>
	/// Ping処理.
	/// </summary>
	public class PingFunction : GameCommandFunction<PingCommand>
	{
		/// <summary>
		/// 実行.
		/// </summary>
		protected override void OnExecute(PingCommand command)
		{
			//ping応答にかかった時間を記録し、次回のping送信予約
			NetworkComponent.Instance.UpdatePingResult();
		}
	}
}
