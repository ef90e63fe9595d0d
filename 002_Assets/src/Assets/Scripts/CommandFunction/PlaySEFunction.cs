/*
 * Plays the sound effect named in a server command through the shared sound manager, with no
 * target object or extra options.
 */
namespace CommandFunction
{
    using Server;
    
    /// <summary>
    /// ゲーム内SE再生処理.
    /// </summary>
    public class PlaySEFunction : GameCommandFunction<PlaySECommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(PlaySECommand command)
        {
            SoundManager.Instance.PlaySE(command.SE);
        }
    }
}
