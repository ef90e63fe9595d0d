/*
 * Opens a stacked TimeLineUI built from the command's owner name and tweets, then ends the
 * GET_TIMELINE loading state.
 */
using Server;
using UnityEngine;
using NewUI;

namespace CommandFunction
{
    public class TimeLineFunction : GameCommandFunction<TimeLineCommand>
    {
        protected override void OnExecute(TimeLineCommand command)
        {
            UIManager.Instance.CreateStackUI<TimeLineUI>(new TimeLineUI(command.OwnerName, command.Tweets));
            LoadingComponent.Instance.EndLoad(LoadType.GET_TIMELINE);
        }
    }
}
