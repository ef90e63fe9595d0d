// Stand-in for the game server (not the real one): friends, friend requests, the player menu, timelines and gifts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>Whether the friend list has gone out in this game.</summary>
        private bool m_isFriendsSent;

        private FriendData FriendView(Character character)
        {
            bool isActive = m_server.Sessions.Any(s => s.Character == character);
            return new FriendData(character.Id, character.Name, character.Status[StatusType.LEVEL].Value, character.ClassType,
                isActive, DateTime.Now.AddHours(isActive ? 0 : -3));
        }

        private void SendFriends()
        {
            m_isFriendsSent = true;
            var friends = World.Accounts.SelectMany(a => a.Characters)
                .Where(c => c != Character && World.AreFriends(c.Id, Character.Id)).Select(FriendView).ToArray();
            Send(new Server.InitFriendsCommand(friends));
        }

        private void SendFriendRequests()
        {
            var requests = World.FriendRequests.Where(r => r.To == Character.Id)
                .Select(r => new FriendRequestData(World.FindCharacter(r.From).Name, r.From)).ToArray();
            Send(new Server.FriendRequestCommand(requests));
        }

        private void FriendRequestResponse(Client.FriendRequestResponseCommand command)
        {
            if (World.FriendRequests.Remove((command.RequestCharaId, Character.Id)) && command.IsAccept)
            {
                World.SetFriends(command.RequestCharaId, Character.Id, true);
            }
            Send(new Server.WaitResultCommand(WaitResultType.FRIEND_REQUEST_RESPONSE));
        }

        private void RequestFriend(Client.RequestFriendCommand command)
        {
            if (World.FindCharacter(command.CharaId) != null && !World.AreFriends(command.CharaId, Character.Id))
            {
                World.FriendRequests.Add((Character.Id, command.CharaId));
            }
        }

        private void GetTimeLine(Client.GetTimeLineCommand command)
        {
            var owner = World.FindCharacter(command.CharaId);
            if (owner != null)
            {
                World.Tweets.TryGetValue(owner.Id, out var tweets);
                Send(new Server.TimeLineCommand(owner.Name, (tweets ?? new List<Tweet>()).ToArray()));
            }
        }

        /// <summary>Acting on another player opens the menu about them. The menu reads the friend list, so it goes
        /// first once a game (the client ends a load on every friend list, so it is not sent more than needed).</summary>
        private void OpenPlayerMenu(ElementView.Player player)
        {
            if (!m_isFriendsSent)
            {
                SendFriends();
            }
            Send(new Server.OpenPlayerMenuCommand(player.CharaId));
        }

        /// <summary>The gifts waiting for the character, or null (the client then says there are none).</summary>
        public void OpenGiftBox()
        {
            World.Gifts.TryGetValue(Character.Id, out var gifts);
            Send(new Server.OpenGiftBoxCommand(gifts != null && gifts.Count > 0 ? gifts.ToArray() : null));
        }

        private void GetGift(Client.GetGiftCommand command)
        {
            World.Gifts.TryGetValue(Character.Id, out var gifts);
            var gift = gifts?.FirstOrDefault(g => g.Id == command.GiftId);
            if (gift == null)
            {
                return;
            }
            gifts.Remove(gift);
            if (gift.ItemTypeId != -1)
            {
                var item = World.NewItem(gift.ItemTypeId, gift.ItemCount);
                Character.AddItem(item);
                Send(new Server.AddItemCommand(item));
            }
            if (gift.Gp > 0)
            {
                Earn(gift.Gp);
            }
        }
    }
}
