/*
 * Replaces the shared friend list with the server's friends and ends the friends loading state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// フレンド情報を初期化するFunction
    /// </summary>
    public class InitFriendsFunction : GameCommandFunction<Server.InitFriendsCommand>
    {
        protected override void OnExecute(Server.InitFriendsCommand command)
        {
            // Clearing keeps the same list instance, so any code holding a reference to
            // StaticParams.Friends sees the new contents.
            if(StaticParams.Friends != null)
            {
                StaticParams.Friends.Clear();
            }
            else
            {
                StaticParams.Friends = new List<FriendData>();
            }

            // A null friends array leaves an empty list rather than null.
            if(command.Friends != null)
            {
                StaticParams.Friends.AddRange(command.Friends);
            }

            LoadingComponent.Instance.EndLoad(LoadType.GET_FRIENDS);
        }
    }
}
