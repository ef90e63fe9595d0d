/*
 * Switches the field background music to the track the server names. NONE is treated as a request
 * to stop the music rather than to play a track.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// フィールドBGM変更を通知するFunction
    /// </summary>
    public class ChangeSoundFunction : GameCommandFunction<Server.ChangeSoundCommand>
    {
        protected override void OnExecute(Server.ChangeSoundCommand command)
        {
            if(command.BGM == Sound.BGM.NONE)
            {
                SoundManager.Instance.StopBGM();
            }
            else
            {
                SoundManager.Instance.PlayBGM(command.BGM);
            }
        }
    }
}
