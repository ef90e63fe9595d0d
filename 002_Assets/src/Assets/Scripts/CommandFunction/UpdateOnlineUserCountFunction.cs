/*
 * Passes the server's online user count to the game state component's UpdateOnlineCount, with no
 * change or check here.
 */
namespace CommandFunction
{
    using Server;
    using UI;

    /// <summary>
    /// オンラインユーザー数を更新する.
    /// </summary>
    public class UpdateOnlineUserCountFunction : GameCommandFunction<UpdateOnlineUserCountCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(UpdateOnlineUserCountCommand command)
        {
            this.GameStateComp.UpdateOnlineCount(command.Count);
        }
    }
}
