/*
 * Moves the app into the game state, then ends the loading shown while entering the game.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// ゲーム開始を行うFunction
    /// </summary>
    public class GameStartFunction : CommandFunction<Server.GameStartCommand>
    {
        protected override void OnExecute(Server.GameStartCommand command)
        {
            StateManagerComponent.Instance.ChangeState(StateMode.GAME);
            LoadingComponent.Instance.EndLoad(LoadType.GAME_IN);
        }
    }
}
