/*
 * Hands the server's wait result type to the network component's ExecuteWaitResultCallback;
 * nothing else is done here.
 */
namespace CommandFunction
{
	using NewUI;
	using Server;
	using UI;

	/// <summary>
	/// ローディング中のユーザー同期.
	/// </summary>
	public class WaitResultFunction : GameCommandFunction<WaitResultCommand>
	{
		/// <summary>
		/// 実行.
		/// </summary>
		protected override void OnExecute(WaitResultCommand command)
		{
			NetworkComponent.Instance.ExecuteWaitResultCallback(command.WaitResultType);
		}
	}
}
