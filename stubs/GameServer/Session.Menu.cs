// Stand-in for the game server (not the real one): what the game menus ask: status bonus, skills, ability order,
// the way back to the lobby.
using System.Linq;

namespace GameServer
{
    public partial class Session
    {
        private void SelectStatusBonus(Client.SelectStatusBonusCommand command)
        {
            int points = command.BonusDict.Values.Sum();
            if (points > 0 && points <= Character.SubStatus[SubStatusType.STATUS_BONUS_POINT])
            {
                foreach (var bonus in command.BonusDict)
                {
                    Character.BonusDict.TryGetValue(bonus.Key, out int value);
                    Character.BonusDict[bonus.Key] = value + bonus.Value;
                    RaiseStatus(bonus.Key, bonus.Value);
                }
                Character.SubStatus[SubStatusType.STATUS_BONUS_POINT] -= points;
            }
            Send(new Server.StatusBonusListCommand(Character.BonusDict));
            SendSubStatus();
            Send(new Server.WaitResultCommand(WaitResultType.UPDATE_STATUS_BONUS));
        }

        /// <summary>Raises the status a bonus is spent on by its points (lowers it when they are taken back), and
        /// tells the client: HP and AP raise the maximum, the others the sub status of the same name.</summary>
        private void RaiseStatus(StatusBonusType type, int points)
        {
            if (type == StatusBonusType.HP || type == StatusBonusType.AP)
            {
                var statusType = type == StatusBonusType.HP ? StatusType.HP : StatusType.AP;
                var status = Character.Status[statusType];
                int max = status.Max + points;
                status.Initialize(points > 0 ? status.Value + points : System.Math.Min(status.Value, max), max);
                Send(new Server.UpdateStatusCommand(Character.ElementId, statusType, status));
            }
            else
            {
                Character.SubStatus[(SubStatusType)System.Enum.Parse(typeof(SubStatusType), type.ToString())] += points;
            }
        }

        private void ChangeSkillMode(Client.ChangeSkillModeCommand command)
        {
            if (!Character.Skills.TryGetValue(command.SkillType, out var skill))
            {
                Character.Skills[command.SkillType] = skill = new SkillData();
            }
            skill.SkillMode = command.SkillMode;
        }

        private void ChangeAbilityIndex(Client.ChangeAbilityIndexCommand command)
        {
            var abilities = Character.Abilities;
            if (command.OldIndex >= 0 && command.NewIndex >= 0 && command.OldIndex < abilities.Count && command.NewIndex < abilities.Count)
            {
                (abilities[command.OldIndex], abilities[command.NewIndex]) = (abilities[command.NewIndex], abilities[command.OldIndex]);
            }
        }

        private void ReturnLobby()
        {
            LeaveField();
            Character = null;
            Send(new Server.ReturnToLobbyResultCommand());
        }
    }
}
