namespace CommandFunction
{
	using Server;
	using UI;

	/// <summary>
	/// スキルデータの更新.
	/// </summary>
	public class UpdateSkillFunction : GameCommandFunction<UpdateSkillCommand>
	{
		/// <summary>
		/// 実行.
		/// </summary>
		protected override void OnExecute(UpdateSkillCommand command)
		{
		}
	}
}
