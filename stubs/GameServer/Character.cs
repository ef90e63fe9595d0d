// Stand-in for the game server (not the real one): a character and what it carries, in memory.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class Character
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public PlayerClassType ClassType { get; set; }

        public int Sex { get; set; }

        public int HairNumber { get; set; }

        public int HairColor { get; set; }

        public int FaceNumber { get; set; }

        /// <summary>The id of the character's element on the field.</summary>
        public int ElementId { get; set; }

        public int FieldId { get; set; }

        public int Position { get; set; }

        public Direction Direction { get; set; } = Direction.DOWN;

        public Dictionary<StatusType, Status> Status { get; } = new Dictionary<StatusType, Status>
        {
            [StatusType.LEVEL] = new Status(1, 99),
            [StatusType.HP] = new Status(30),
            [StatusType.AP] = new Status(10),
            [StatusType.EXP] = new Status(0, 100),
            [StatusType.MONEY] = new Status(500, 999999),
            [StatusType.SP] = new Status(3, 999),
        };

        public Dictionary<SubStatusType, int> SubStatus { get; } = new Dictionary<SubStatusType, int>
        {
            [SubStatusType.ATK] = 5, [SubStatusType.DEF] = 3, [SubStatusType.MATK] = 4, [SubStatusType.MDEF] = 3,
            [SubStatusType.SPD] = 5, [SubStatusType.LUK] = 2, [SubStatusType.HIT] = 5, [SubStatusType.FREE] = 2,
            [SubStatusType.QUEST_POINT] = 0, [SubStatusType.STATUS_BONUS_POINT] = 5,
        };

        public Dictionary<StatusBonusType, int> BonusDict { get; } = new Dictionary<StatusBonusType, int>();

        public List<AbilityView> Abilities { get; } = new List<AbilityView>();

        public List<ItemView> Items { get; } = new List<ItemView>();

        public Dictionary<EquipPosition, long> Equips { get; } = new Dictionary<EquipPosition, long>();

        public HashSet<int> ItemBook { get; } = new HashSet<int>();

        public List<EnemyHistoryInfo> EnemyHistories { get; } = new List<EnemyHistoryInfo>();

        /// <summary>The items left with the storage keeper.</summary>
        public List<ItemView> Storage { get; } = new List<ItemView>();

        /// <summary>The quests the character has taken or done, by quest id.</summary>
        public Dictionary<int, QuestProgress> Quests { get; } = new Dictionary<int, QuestProgress>();

        /// <summary>How often the status bonus was reset.</summary>
        public int ResetCount { get; set; }

        public Dictionary<SkillType, SkillData> Skills { get; } = new Dictionary<SkillType, SkillData>
        {
            [SkillType.USE_FINE_SWORD] = new SkillData { SkillMode = SkillMode.UP, Value = 125 },
            [SkillType.USE_WOOD] = new SkillData { SkillMode = SkillMode.LOCK, Value = 40 },
            [SkillType.MINING_PICK] = new SkillData { SkillMode = SkillMode.UP, Value = 60 },
        };

        /// <summary>Takes count of the item away (all of it at 0) and returns what is left of it.</summary>
        public ItemView RemoveItem(ItemView item, int count)
        {
            item.Count -= count;
            if (item.Count <= 0)
            {
                Items.Remove(item);
                Equips.Where(e => e.Value == item.Id).ToList().ForEach(e => Equips.Remove(e.Key));
            }
            return item;
        }

        /// <summary>Adds the item; one that stacks joins the stack of its type, as the client counts it.</summary>
        public void AddItem(ItemView item)
        {
            var stack = item.IsOverlap ? Items.Find(i => i.TypeId == item.TypeId) : null;
            if (stack != null)
            {
                stack.Count += item.Count;
            }
            else
            {
                Items.Add(item);
            }
        }

        public ElementView.Player View()
        {
            return new ElementView.Player
            {
                Id = ElementId, Name = Name, Position = Position, Direction = Direction, CharaId = Id,
                PlayerClassType = ClassType, Sex = Sex, HairNumber = HairNumber, HairColor = HairColor,
                FaceNumber = FaceNumber,
            };
        }
    }
}
