/*
 * Reacts to a logout command by fading out the root canvas; only once the fade finishes does it
 * switch to the title state and end the logout loading state.
 */
using UnityEngine;
using NewUI;
using Server;

namespace CommandFunction
{
    /// <summary>
    /// ログアウトコマンド機能
    /// </summary>
    public class LogoutFunction : GameCommandFunction<LogoutCommand>
    {
        /// <summary>
        /// ログアウトコマンド機能が実行された時の挙動
        /// </summary>
        /// <param name="command">ログアウトコマンド</param>
        protected override void OnExecute(LogoutCommand command)
        {
            BaseUI.RootCanvas.FadeOut(() =>
            {
                StateManagerComponent.Instance.ChangeState(StateMode.TITLE);
                LoadingComponent.Instance.EndLoad(LoadType.LOGOUT);
            });
        }
    }
}
