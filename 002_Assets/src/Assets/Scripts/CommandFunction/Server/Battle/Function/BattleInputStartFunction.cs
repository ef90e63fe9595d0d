/*
 * Marks the local unit as being in its battle turn so input can be taken, and plays the
 * wait-for-input sound.
 */
namespace CommandFunction
{
    /// <summary>
    /// ユーザーのバトルターンの入力を開始するFunction
    /// </summary>
    public class BattleInputStartFunction : GameCommandFunction<Server.BattleInputStartCommand>
    {
        protected override void OnExecute(Server.BattleInputStartCommand command)
        {
            UnitComp.IsBattleTurn = true;
            SoundManager.Instance.PlaySE(Sound.SE.BATTLE_WAIT_INPUT);
        }
    }
}
