/*
 * Handles the reply to a return-to-lobby request by starting the lobby load and fading out the
 * root canvas.
 */
namespace CommandFunction
{
    using Client;
    using NewUI;
    using Server;

    /// <summary>
    /// ロビーへ帰還の応答.
    /// </summary>
    public class ReturnToLobbyResultFunction : GameCommandFunction<ReturnToLobbyResultCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(ReturnToLobbyResultCommand command)
        {
            //ロビーロード開始
            LoadingComponent.Instance.BeginLoad(LoadType.GET_LOBBY);

            // The lobby data request is sent only once the fade-out finishes.
            BaseUI.RootCanvas.FadeOut(
                () => {
                    NetworkComponent.Instance.SendCommand(new GetLobbyCommand());
                });
        }
    }
}
