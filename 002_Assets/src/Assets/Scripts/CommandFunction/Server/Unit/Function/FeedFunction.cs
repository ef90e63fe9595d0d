/*
 * Fades the root UI canvas out when IsOn is set and back in when it is cleared, with an empty
 * completion callback.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// 餌を巻くFunction
    /// </summary>
    public class FeedFunction : CommandFunction<Server.FeedCommand>
    {
        protected override void OnExecute(Server.FeedCommand command)
        {
            if(command.IsOn)
            {
                NewUI.BaseUI.RootCanvas.FadeOut(() => { });
            }
            else
            {
                NewUI.BaseUI.RootCanvas.FadeIn(() => { });
            }
        }
    }
}
