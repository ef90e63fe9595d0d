/*
 * Switches the app to the lobby state, then hands the server's lobby view to the lobby state
 * component.
 */
namespace CommandFunction
{
    /// <summary>
    /// ロビーを開始するFunction
    /// </summary>
    public class StartLobbyFunction : LobbyCommandFunction<Server.StartLobbyCommand>
    {
        protected override void OnExecute(Server.StartLobbyCommand command)
        {
            StateManagerComponent.Instance.ChangeState(StateMode.LOBBY);
            StateManagerComponent.Instance.LobbyStateComp.Lobby = command.View;
        }
    }
}
