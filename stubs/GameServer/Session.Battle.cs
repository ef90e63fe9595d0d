// Stand-in for the game server (not the real one): a battle against one enemy, turn by turn, with fixed numbers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Session
    {
        private const int ATTACK_DAMAGE = 8;
        private const int MAGIC_DAMAGE = 12;
        private const int HEAL = 20;
        private const int ENEMY_DAMAGE = 4;

        /// <summary>The enemy of the battle this session is in, or null.</summary>
        private ElementView.Enemy m_enemy;

        private int m_enemyHp;

        private bool m_isGuard;

        /// <summary>The enemies this character has beaten; each stands again once the character leaves its field.</summary>
        private readonly List<(Field Field, ElementView.Enemy Enemy)> m_beaten = new List<(Field, ElementView.Enemy)>();

        /// <summary>Whether the enemy shows the burn icon of a ファイア, until the character acts again.</summary>
        private bool m_isBurn;

        private void StartBattle(ElementView.Enemy enemy)
        {
            m_enemy = enemy;
            m_enemyHp = World.ENEMY_HP;
            m_isGuard = false;
            Send(new Server.BattleStartCommand(Character.ElementId, enemy.Id));
            Send(new Server.BattleMemberCommand(new[] { Character.ElementId }, new[] { enemy.Id }));
            Send(new Server.SetSimpleHpCommand(enemy.Id, m_enemyHp, World.ENEMY_HP));
            Send(new Server.ChangeSoundCommand(Sound.BGM.BATTLE));
            StartTurn();
        }

        private void StartTurn()
        {
            Send(new Server.StartUnitGaugeCommand(Character.ElementId, DateTime.Now, TimeSpan.FromSeconds(1), UnitTimeGaugeType.WAIT_TURN));
            Send(new Server.BattleInputStartCommand());
        }

        private void BattleAction(Client.BattleActionCommand command)
        {
            if (m_enemy == null)
            {
                UseOnField(command);
                return;
            }
            Send(new Server.StopUnitGaugeCommand(Character.ElementId));
            RemoveBurn();
            switch (command.BattleActionType)
            {
                case BattleActionType.ATTACK:
                    Send(new Server.MotionCommand(Character.ElementId, MotionType.ATTACK));
                    HitEnemy(ATTACK_DAMAGE, DamageType.DAMAGE_PHYS, Character.Name + "のこうげき!");
                    break;
                case BattleActionType.GUARD:
                    m_isGuard = true;
                    Log(Character.Name + "は身を守っている。");
                    break;
                case BattleActionType.ABILITY:
                    var ability = Character.Abilities.FirstOrDefault(a => a.Id == command.AbilityId);
                    if (ability == null || !Spend(ability.NeedAp))
                    {
                        Log("APが足りない!");
                    }
                    else if (ability.TargetType == TargetUnitType.ENEMY)
                    {
                        Send(new Server.CreateEffectCommand(m_enemy.Id, EffectType.FIRE));
                        Send(new Server.AddBuffCommand(m_enemy.Id, new[] { BuffIconType.BURN }));
                        m_isBurn = true;
                        HitEnemy(MAGIC_DAMAGE, DamageType.DAMAGE_MAGIC, Character.Name + "の" + ability.Name + "!");
                    }
                    else
                    {
                        Heal(Character.Name + "の" + ability.Name + "!", command.TargetId);
                    }
                    break;
                case BattleActionType.ITEM:
                    var item = Character.Items.FirstOrDefault(i => i.Id == command.ItemId);
                    if (UseItem(command.ItemId))
                    {
                        Heal(Character.Name + "は" + item.Name + "を使った。", command.TargetId);
                    }
                    break;
                case BattleActionType.ESCAPE:
                    Log(Character.Name + "は逃げ出した。");
                    EndBattle();
                    return;
            }
            if (m_enemyHp <= 0)
            {
                Log(m_enemy.Name + "をたおした!");
                var history = Character.EnemyHistories.FirstOrDefault(h => h.TypeId == (int)m_enemy.EnemyClassType);
                if (history == null)
                {
                    history = new EnemyHistoryInfo { TypeId = (int)m_enemy.EnemyClassType };
                    Character.EnemyHistories.Add(history);
                }
                history.DefeatedCount++;
                Send(new Server.UpdateEnemyHistoryCommand(history));
                CompleteQuests(m_enemy.EnemyClassType);
                var enemy = m_enemy;
                EndBattle();
                Field.Elements.Remove(enemy);
                SendToField(new Server.RemoveElementCommand(enemy.Id));
                m_beaten.Add((Field, enemy));
                return;
            }
            EnemyTurn();
        }

        private void HitEnemy(int damage, DamageType type, string message)
        {
            m_enemyHp = Math.Max(0, m_enemyHp - damage);
            Send(new Server.DamageCommand(m_enemy.Id, damage, type));
            Send(new Server.SetSimpleHpCommand(m_enemy.Id, m_enemyHp, World.ENEMY_HP));
            Log(message + m_enemy.Name + "に" + damage + "のダメージ");
        }

        private void EnemyTurn()
        {
            int damage = m_isGuard ? ENEMY_DAMAGE / 2 : ENEMY_DAMAGE;
            m_isGuard = false;
            var hp = Character.Status[StatusType.HP];
            hp.Initialize(Math.Max(0, hp.Value - damage), hp.Max);
            Send(new Server.MotionCommand(m_enemy.Id, MotionType.ATTACK));
            Send(new Server.DamageCommand(Character.ElementId, damage, DamageType.DAMAGE_PHYS));
            Send(new Server.UpdateStatusCommand(Character.ElementId, StatusType.HP, hp));
            Send(new Server.MessageCommand(m_enemy.Name + "のこうげき! " + Character.Name + "に" + damage + "のダメージ", GameLogType.BATTLE_ENEMY_LOG));
            if (hp.Value > 0)
            {
                StartTurn();
                return;
            }
            // lost: the character sleeps, the battle ends (not forced, so the client pauses on the field) and it
            // wakes with its HP back
            Log(Character.Name + "はたおれた…");
            Send(new Server.MotionCommand(Character.ElementId, MotionType.SLEEP));
            EndBattle();
            hp.Initialize(hp.Max);
            Send(new Server.UpdateStatusCommand(Character.ElementId, StatusType.HP, hp));
        }

        /// <summary>Takes the burn icon of a ファイア off the enemy, if it shows one.</summary>
        private void RemoveBurn()
        {
            if (m_isBurn)
            {
                m_isBurn = false;
                Send(new Server.RemoveBuffIconCommand(m_enemy.Id, new[] { BuffIconType.BURN }));
            }
        }

        private void EndBattle()
        {
            RemoveBurn();
            Send(new Server.BattleEndCommand(new[] { Character.ElementId, m_enemy.Id }));
            Send(new Server.ChangeSoundCommand(Field.Data.BGM.Value));
            m_enemy = null;
        }

        private void Log(string message)
        {
            Send(new Server.MessageCommand(message, GameLogType.BATTLE_PLAYER_LOG));
        }

        /// <summary>Takes the AP, if the character has them.</summary>
        private bool Spend(int ap)
        {
            var status = Character.Status[StatusType.AP];
            if (status.Value < ap)
            {
                return false;
            }
            status.Initialize(status.Value - ap, status.Max);
            Send(new Server.UpdateStatusCommand(Character.ElementId, StatusType.AP, status));
            return true;
        }

        /// <summary>Restores HP to the unit the target id names: the enemy of the battle, or a character on the field.</summary>
        private void Heal(string message, int targetId)
        {
            if (m_enemy != null && targetId == m_enemy.Id)
            {
                int enemyHp = Math.Min(World.ENEMY_HP, m_enemyHp + HEAL);
                Send(new Server.DamageCommand(targetId, enemyHp - m_enemyHp, DamageType.HEAL_HP));
                m_enemyHp = enemyHp;
                Send(new Server.SetSimpleHpCommand(targetId, m_enemyHp, World.ENEMY_HP));
                Log(message + m_enemy.Name + "のHPが回復した。");
                return;
            }
            var target = World.Accounts.SelectMany(a => a.Characters).FirstOrDefault(c => c.ElementId == targetId) ?? Character;
            var hp = target.Status[StatusType.HP];
            int value = Math.Min(hp.Max, hp.Value + HEAL);
            SendToField(new Server.DamageCommand(target.ElementId, value - hp.Value, DamageType.HEAL_HP));
            hp.Initialize(value, hp.Max);
            SendToField(SimpleHp(target));
            foreach (var session in m_server.Sessions.Where(s => s.Character == target))
            {
                session.Send(new Server.UpdateStatusCommand(target.ElementId, StatusType.HP, hp));
            }
            Send(new Server.MessageCommand(message + target.Name + "のHPが回復した。", GameLogType.BATTLE_PLAYER_LOG));
        }

        /// <summary>Uses up one of a healing item; false if the character has none.</summary>
        private bool UseItem(long itemId)
        {
            var item = Character.Items.FirstOrDefault(i => i.Id == itemId);
            if (item == null || item.ItemCategory != ItemView.Category.USE)
            {
                return false;
            }
            item.Count--;
            if (item.Count <= 0)
            {
                Character.Items.Remove(item);
            }
            Send(new Server.UpdateItemCommand(item));
            return true;
        }
    }
}
