// Stand-in for the game server (not the real one): the field: entering and warping, moving, talking, items on
// the ground, chat and map editing.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>The field the character stands on, once its client has built it.</summary>
        public Field Field { get; private set; }

        /// <summary>The NPC script this session is running, and its next step.</summary>
        private (Script Script, int Step)? m_script;

        /// <summary>The other sessions whose characters stand on the same field.</summary>
        private IEnumerable<Session> Neighbours =>
            m_server.Sessions.Where(s => s != this && s.Field != null && s.Field == Field);

        /// <summary>Sends the command to every session on the field, this one included.</summary>
        public void SendToField(ICommand command)
        {
            Send(command);
            foreach (var session in Neighbours)
            {
                session.Send(command);
            }
        }

        /// <summary>Tells the client to build the field; the rest follows its EndCreateField.</summary>
        private void EnterField(int fieldId, int position)
        {
            LeaveField();
            Character.FieldId = fieldId;
            Character.Position = position;
            Send(new Server.CreateFieldCommand(World.Fields[fieldId].Data));
        }

        private void LeaveField()
        {
            if (Field != null)
            {
                foreach (var session in Neighbours)
                {
                    session.Send(new Server.RemoveElementCommand(Character.ElementId));
                }
                Field = null;
                SendOnlineCount();
            }
            m_beaten.ForEach(beaten => beaten.Field.Elements.Add(beaten.Enemy));
            m_beaten.Clear();
            m_script = null;
        }

        private void EndCreateField()
        {
            if (Character == null)
            {
                return;
            }
            Field = World.Fields[Character.FieldId];
            var views = new List<ElementView.Element>(Field.Elements);
            views.AddRange(Neighbours.Select(s => s.Character.View()));
            views.Add(Character.View());
            Send(new Server.AddElementsCommand(views.ToArray()));
            Send(new Server.SetControlElementCommand(Character.ElementId));
            SendCharacterData();
            foreach (var player in views.OfType<ElementView.Player>().Where(p => p.Id != Character.ElementId))
            {
                Send(SimpleHp(World.FindCharacter(player.CharaId)));
            }
            foreach (var session in Neighbours)
            {
                session.Send(new Server.AddElementsCommand(Character.View()));
                session.Send(SimpleHp(Character));
            }
            SendOnlineCount();
        }

        /// <summary>What the client keeps about its own character; it comes after SetControlElement.</summary>
        private void SendCharacterData()
        {
            Send(new Server.StatusCommand(new UnitStatusView { Status = Character.Status }));
            SendSubStatus();
            Send(new Server.StatusBonusListCommand(Character.BonusDict));
            Send(new Server.AbilityListCommand(Character.Abilities.ToArray()));
            Send(new Server.ItemListCommand(Character.Items.ToArray()));
            foreach (var equip in Character.Equips)
            {
                Send(new Server.EquipCommand(equip.Key, equip.Value));
            }
            Send(new Server.ItemBookCommand(Character.ItemBook.ToArray()));
            Send(new Server.EnemyHistoryCommand(Character.EnemyHistories.ToArray()));
            Send(SimpleHp(Character));
        }

        /// <summary>The HP a character shows to the clients on its field.</summary>
        private static Server.SetSimpleHpCommand SimpleHp(Character character)
        {
            var hp = character.Status[StatusType.HP];
            return new Server.SetSimpleHpCommand(character.ElementId, hp.Value, hp.Max);
        }

        private void SendSubStatus()
        {
            var subStatus = new Server.SubStatusCommand();
            foreach (var pair in Character.SubStatus)
            {
                subStatus.AddSubStatus(pair.Key, pair.Value);
            }
            Send(subStatus);
        }

        private void SendOnlineCount()
        {
            int count = m_server.Sessions.Count(s => s.Field != null);
            foreach (var session in m_server.Sessions.Where(s => s.Field != null))
            {
                session.Send(new Server.UpdateOnlineUserCountCommand(count));
            }
        }

        private void Move(Client.MoveCommand command)
        {
            if (Field == null)
            {
                return;
            }
            // a step also turns the character the way it goes, as the client shows it
            Field.Data.GetXY(Character.Position, out int x, out int y);
            Field.Data.GetXY(command.Position, out int toX, out int toY);
            Character.Direction = toY > y ? Direction.UP : toY < y ? Direction.DOWN : toX < x ? Direction.LEFT : Direction.RIGHT;
            Character.Position = command.Position;
            foreach (var session in Neighbours)
            {
                session.Send(new Server.MoveCommand(Character.ElementId, command.Position));
            }
            if (Field.Warps.TryGetValue(command.Position, out var warp))
            {
                Send(new Server.ReadyMoveStageCommand());
                EnterField(warp.FieldId, warp.Position);
            }
        }

        private void ChangeDirection(Client.ChangeDirectionCommand command)
        {
            if (Field == null)
            {
                return;
            }
            Character.Direction = command.Direction;
            foreach (var session in Neighbours)
            {
                session.Send(new Server.ChangeDirectionCommand(Character.ElementId, command.Direction));
            }
        }

        /// <summary>The position in front of the character.</summary>
        private int FrontPosition()
        {
            Field.Data.GetXY(Character.Position, out int x, out int y);
            switch (Character.Direction)
            {
                case Direction.UP: y++; break;
                case Direction.DOWN: y--; break;
                case Direction.LEFT: x--; break;
                case Direction.RIGHT: x++; break;
            }
            return Field.Data.GetPosition(x, y);
        }

        private void ActionForUnit()
        {
            if (Field == null)
            {
                return;
            }
            int frontPosition = FrontPosition();
            var front = Field.ElementAt(frontPosition)
                ?? Neighbours.Select(s => s.Character).Where(c => c.Position == frontPosition).Select(c => c.View()).FirstOrDefault();
            if (front is ElementView.Enemy enemy && m_enemy == null)
            {
                StartBattle(enemy);
            }
            else if (front is ElementView.Player player)
            {
                OpenPlayerMenu(player);
            }
            else if (front != null && Field.Scripts.TryGetValue(front.Id, out var script))
            {
                m_script = (script, 0);
                ExecuteNextNpcAction();
            }
        }

        private void ExecuteNextNpcAction()
        {
            if (m_script == null)
            {
                return;
            }
            var (script, step) = m_script.Value;
            m_script = step + 1 < script.Count ? (script, step + 1) : ((Script, int)?)null;
            script.Run(step, this);
        }

        /// <summary>An item or ability used on the field (outside a battle); equipment is put on or taken off.</summary>
        private void UseOnField(Client.BattleActionCommand command)
        {
            if (command.BattleActionType == BattleActionType.ITEM)
            {
                var item = Character.Items.FirstOrDefault(i => i.Id == command.ItemId);
                if (item != null && item.ItemCategory == ItemView.Category.EQUIP)
                {
                    bool isEquipped = Character.Equips.TryGetValue(item.EquipPosition, out long equipped) && equipped == item.Id;
                    if (isEquipped)
                    {
                        Character.Equips.Remove(item.EquipPosition);
                    }
                    else
                    {
                        Character.Equips[item.EquipPosition] = item.Id;
                    }
                    Send(new Server.EquipCommand(item.EquipPosition, isEquipped ? -1 : item.Id));
                }
                else if (UseItem(command.ItemId))
                {
                    Heal(Character.Name + "は" + item.Name + "を使った。", command.TargetId);
                }
                Send(new Server.WaitResultCommand(WaitResultType.USE_ITEM));
            }
            else if (command.BattleActionType == BattleActionType.ABILITY)
            {
                var ability = Character.Abilities.FirstOrDefault(a => a.Id == command.AbilityId);
                if (ability != null && !ability.IsBattleOnly && Spend(ability.NeedAp))
                {
                    Heal(Character.Name + "の" + ability.Name + "!", command.TargetId);
                }
                Send(new Server.WaitResultCommand(WaitResultType.ABILITY_RESULT));
            }
        }

        private void PutItem(Client.PutItemCommand command)
        {
            var item = Character?.Items.FirstOrDefault(i => i.Id == command.Id);
            if (Field != null && item != null && !Character.Equips.ContainsValue(item.Id))
            {
                Character.Items.Remove(item);
                var dropped = item.Clone();
                dropped.Count = 0;
                Send(new Server.UpdateItemCommand(dropped));
                var view = new ElementView.MapItem { Name = item.Name, TypeId = item.TypeId, Id = World.NextElementId(), Position = Character.Position };
                Field.Elements.Add(view);
                Field.Items[view.Id] = item;
                SendToField(new Server.AddElementsCommand(view));
            }
            Send(new Server.WaitResultCommand(WaitResultType.PUT_ITEM));
        }

        private void Pickup()
        {
            var view = Field?.Elements.OfType<ElementView.MapItem>().FirstOrDefault(e => e.Position == Character.Position);
            if (view == null)
            {
                return;
            }
            Field.Elements.Remove(view);
            var item = Field.Items[view.Id];
            Field.Items.Remove(view.Id);
            SendToField(new Server.RemoveElementCommand(view.Id));
            Character.AddItem(item);
            Send(new Server.AddItemCommand(item));
            if (Character.ItemBook.Add(item.TypeId))
            {
                Send(new Server.AddItemBookCommand(item.TypeId));
            }
        }

        private void Message(Client.MessageCommand command)
        {
            if (Field != null)
            {
                SendToField(new Server.MessageCommand(Character.ElementId, Character.Name, command.Text, GameLogType.CHAT));
            }
        }

        private void ChangeTile(Client.ChangeTileCommand command)
        {
            if (Field != null)
            {
                Field.Data.ChangeTile(command.Layer, command.Position, command.Index);
                SendToField(new Server.ChangeTileCommand(command.Layer, command.Position, command.Index));
            }
        }

        private void ChangeTileType(Client.ChangeTileTypeCommand command)
        {
            if (Field != null)
            {
                Field.Data.SetTileType(command.Position, command.Type);
                SendToField(new Server.ChangeTileTypeCommand(command.Position, command.Type));
            }
        }

        private void SetFieldObject(Client.SetFieldObjectCommand command)
        {
            if (Field != null)
            {
                Field.Data.SetFieldObject(command.Position, command.Type);
                SendToField(new Server.SetFieldObjectCommand(command.Position, command.Type));
            }
        }
    }
}
