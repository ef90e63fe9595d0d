// Stand-in for the game server (not the real one): the in-memory world, with the game data the client is told.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class World
    {
        /// <summary>Character slots of an account.</summary>
        public const int MAX_SLOT = 3;

        /// <summary>The classes a new character may take.</summary>
        public static readonly PlayerClassType[] FirstClasses =
        {
            PlayerClassType.FIGHTER, PlayerClassType.MAGICIAN, PlayerClassType.CLERIC,
        };

        private long m_nextAccountId = 1;

        private long m_nextCharacterId = 1;

        private int m_nextElementId = 1;

        private long m_nextItemId = 1;

        /// <summary>The field a new character starts on, and where.</summary>
        public const int START_FIELD = 1;

        public Dictionary<int, Field> Fields { get; } = new Dictionary<int, Field>();

        /// <summary>The kinds of item, by type id; each item a character holds is a clone with an id of its own.</summary>
        public Dictionary<int, ItemView> ItemTypes { get; } = new Dictionary<int, ItemView>();

        public Dictionary<int, AbilityView> AbilityTypes { get; } = new Dictionary<int, AbilityView>();

        /// <summary>The HP an enemy starts a battle with.</summary>
        public const int ENEMY_HP = 20;

        public List<Account> Accounts { get; } = new List<Account>();

        /// <summary>The names and notes of classes, items, abilities and enemies (DetailNoteCommand at login).</summary>
        public Dictionary<DetailNoteType, DetailNote> DetailNotes { get; } = new Dictionary<DetailNoteType, DetailNote>();

        public World()
        {
            var classes = Note(DetailNoteType.PLAYER_CLASS);
            classes.AddText((int)PlayerClassType.FIGHTER, "ファイター", "剣と盾で前に立つ戦士。HPと攻撃力が高い。");
            classes.AddText((int)PlayerClassType.MAGICIAN, "マジシャン", "攻撃魔法を使う魔法使い。魔法攻撃力が高い。");
            classes.AddText((int)PlayerClassType.CLERIC, "クレリック", "回復魔法で仲間を支える僧侶。");
            classes.AddText((int)PlayerClassType.BlackSmith, "鍛冶屋", "武器や防具を鍛える職人。生産スキルを使える。");
            var items = Note(DetailNoteType.ITEM);
            AddItemType(items, 1, "やくそう", "HPを20回復する。", ItemView.Category.USE, true, canUseBattle: true);
            AddItemType(items, 2, "どうのつるぎ", "銅でできた剣。攻撃力+3", ItemView.Category.EQUIP, false, EquipPosition.WEAPON);
            AddItemType(items, 3, "かわのよろい", "革でできた鎧。防御力+2", ItemView.Category.EQUIP, false, EquipPosition.ARMOR);
            AddItemType(items, 4, "きのみ", "森でとれる木の実。", ItemView.Category.OTHER, true);
            AddItemType(items, 5, "やききのみ", "こんがり焼いた木の実。", ItemView.Category.OTHER, true);
            AddItemType(items, 6, "しょうめいしょ", "一人前の証。転職に使う。", ItemView.Category.OTHER, true);
            var abilities = Note(DetailNoteType.ABILITY);
            AddAbilityType(abilities, 1, "ヒール", "HPを回復する。", 3, TargetUnitType.SELECT, false);
            AddAbilityType(abilities, 2, "ファイア", "炎で敵を攻撃する。", 4, TargetUnitType.ENEMY, true);
            var enemies = Note(DetailNoteType.ENEMY);
            enemies.AddText((int)EnemyClassType.SLIME, "スライム", "ぷるぷるした魔物。");

            var village = AddField(1, "はじまりの村", Sound.BGM.FIRST_TOWN, 12, 10);
            var forest = AddField(2, "北の森", Sound.BGM.WOOD_FIELD_2, 12, 10);
            forest.Data.ScreenFX = ScreenFXType.RAIN;
            AddWarp(village, 11, 5, forest, 1, 5);
            AddWarp(forest, 0, 5, village, 10, 5);
            var villager = AddElement(village, new ElementView.Npc { Name = "村人", TypeId = 1 }, 5, 5);
            AddElement(village, new ElementView.Enemy { Name = "スライム", EnemyClassType = EnemyClassType.SLIME }, 2, 3);
            village.Scripts[villager.Id] = new Script()
                .Say("村人", "ようこそ、はじまりの村へ。")
                .Say("村人", "北の森には魔物が出るから気をつけてね。");

            Bob = CreateCharacter(CreateAccount(), new RegisterCharaData { Name = "ボブ", ClassType = PlayerClassType.CLERIC });
            Bob.Position = village.Data.GetPosition(4, 2);
            village.Elements.Add(Bob.View());
            AddListing(Bob, NewItem(2), 80);
            var market = AddElement(village, new ElementView.Npc { Name = "マーケット", TypeId = 1 }, 8, 5);
            village.Scripts[market.Id] = new Script().Then(s => s.OpenUserShop());
            Tweets[Bob.Id] = new List<Tweet> { new Tweet("ボブ", "今日は森でスライムをたおした!", "はじまりの村 10:00") };

            // the NPC services stand in a row at y = 7, facing the player who comes from below
            AddNpc(village, "技術講師", 2, new Script().Then(s => s.Send(new Server.OpenAbilityManagerCommand())));
            AddNpc(village, "道具屋", 3, new Script().Then(s => s.OpenShop()));
            AddNpc(village, "宿屋", 4, new Script().Then(s => s.Send(new Server.OpenInnCommand(INN_PRICE))).Say("宿屋", "またどうぞ。"));
            AddNpc(village, "倉庫番", 5, new Script().Then(s => s.Send(new Server.OpenStorageCommand())));
            AddNpc(village, "ボーナス屋", 6, new Script().Then(s => s.OpenResetMenu()));
            AddNpc(village, "転職ギルド", 7, new Script().Then(s => s.Send(new Server.OpenChangeClassCommand(1,
                new List<int> { 6 }, new List<PlayerClassType> { PlayerClassType.KNIGHT, PlayerClassType.MAGIC_KNIGHT, PlayerClassType.BlackSmith }))));
            AddNpc(village, "作業台", 8, new Script().Then(s => s.Send(new Server.OpenWorkshopCommand())));
            AddNpc(village, "ギフトボックス", 1, new Script().Then(s => s.OpenGiftBox()));
            AddNpc(village, "クエストカウンター", 10, new Script().Then(s => s.OpenQuestCounter()));
            AddNpc(village, "合成ボックス", 9, new Script().Then(s => s.Send(new Server.OpenCookingTableCommand { CookingMenu = Recipes })));
        }

        /// <summary>Pairs of characters (by id) who are friends, the smaller id first.</summary>
        public HashSet<(long, long)> Friendships { get; } = new HashSet<(long, long)>();

        /// <summary>Friend requests: who asked whom.</summary>
        public HashSet<(long From, long To)> FriendRequests { get; } = new HashSet<(long, long)>();

        /// <summary>What each character has tweeted, by character id.</summary>
        public Dictionary<long, List<Tweet>> Tweets { get; } = new Dictionary<long, List<Tweet>>();

        /// <summary>The gifts waiting for each character, by character id.</summary>
        public Dictionary<long, List<GiftView>> Gifts { get; } = new Dictionary<long, List<GiftView>>();

        /// <summary>What is up at the market, of every character.</summary>
        public List<Listing> Listings { get; } = new List<Listing>();

        private long m_nextListingId = 1;

        /// <summary>How many listings a character may have.</summary>
        public const int MY_STORE_SIZE = 10;

        public Listing AddListing(Character seller, ItemView item, int price)
        {
            var listing = new Listing { Id = m_nextListingId++, SellerId = seller.Id, Item = item, Price = price, Status = UserShopItemStatus.SALE };
            Listings.Add(listing);
            return listing;
        }

        /// <summary>The market category an item is searched under.</summary>
        public static UserShopCategory CategoryOf(ItemView item)
        {
            if (item.ItemCategory != ItemView.Category.EQUIP)
            {
                return UserShopCategory.ITEM;
            }
            switch (item.EquipPosition)
            {
                case EquipPosition.WEAPON: return UserShopCategory.WEAPON;
                case EquipPosition.SHIELD: return UserShopCategory.SHIELD;
                case EquipPosition.ARMOR: return UserShopCategory.ARMOR;
                case EquipPosition.SHOES: return UserShopCategory.SHOES;
                case EquipPosition.HEAD:
                case EquipPosition.DECO_HEAD: return UserShopCategory.HEAD;
                default: return UserShopCategory.ACCESSORY;
            }
        }

        /// <summary>A second character, of another account, who stands in the village for the social jobs.</summary>
        public Character Bob { get; }

        public List<Quest> Quests { get; } = new List<Quest>
        {
            new Quest { Id = 1, Rank = QuestRank.E, Title = "スライム退治", ClearCondition = "スライムを1匹たおす", Prize = "100GP", PrizeMoney = 100, Enemy = EnemyClassType.SLIME },
            new Quest { Id = 2, Rank = QuestRank.E, Title = "きのみ集め", ClearCondition = "きのみを3つ集める", Prize = "50GP", PrizeMoney = 50 },
        };

        /// <summary>What an inn night costs, and a status bonus reset.</summary>
        public const int INN_PRICE = 20;

        public const int RESET_PRICE = 100;

        /// <summary>What the shop sells, by item type: the price (the shop buys back at half).</summary>
        public Dictionary<int, int> Prices { get; } = new Dictionary<int, int> { [1] = 10, [2] = 100, [3] = 80, [4] = 5 };

        public List<CookingRecipe> Recipes { get; } = new List<CookingRecipe>
        {
            new CookingRecipe { CreateItemTypeId = 5, FailedItemTypeId = 4, MaterialItemTypeId = 4, SuccessRatio = 100, Count = 2 },
        };

        private void AddNpc(Field field, string name, int x, Script script)
        {
            var npc = AddElement(field, new ElementView.Npc { Name = name, TypeId = 1 }, x, 7);
            field.Scripts[npc.Id] = script;
        }

        private void AddItemType(DetailNote note, int typeId, string name, string details, ItemView.Category category,
            bool isOverlap, EquipPosition equipPosition = EquipPosition.WEAPON, bool canUseBattle = false)
        {
            note.AddText(typeId, name, details);
            ItemTypes[typeId] = new ItemView
            {
                TypeId = typeId, Name = name, ItemCategory = category, IsOverlap = isOverlap,
                EquipPosition = equipPosition, CanUseBattle = canUseBattle, CanCombine = category == ItemView.Category.EQUIP,
            };
        }

        private void AddAbilityType(DetailNote note, int id, string name, string details, int needAp,
            TargetUnitType targetType, bool isBattleOnly)
        {
            note.AddText(id, name, details);
            AbilityTypes[id] = new AbilityView { Id = id, Name = name, NeedAp = needAp, TargetType = targetType, IsBattleOnly = isBattleOnly };
        }

        /// <summary>A field of w x h walkable tiles inside a wall.</summary>
        private Field AddField(int id, string name, Sound.BGM bgm, int w, int h)
        {
            var data = new FieldData(id, w, h) { Name = name, BGM = bgm };
            for (int y = 1; y < h - 1; y++)
            {
                for (int x = 1; x < w - 1; x++)
                {
                    data.SetTileType(data.GetPosition(x, y), FieldData.TileType.NORMAL);
                }
            }
            return Fields[id] = new Field { Data = data };
        }

        private void AddWarp(Field from, int x, int y, Field to, int toX, int toY)
        {
            int position = from.Data.GetPosition(x, y);
            from.Data.SetTileType(position, FieldData.TileType.NORMAL);
            from.Warps[position] = (to.Id, to.Data.GetPosition(toX, toY));
            AddElement(from, new ElementView.Object { Name = "出口" }, x, y);
        }

        public ElementView.Element AddElement(Field field, ElementView.Element element, int x, int y)
        {
            element.Id = NextElementId();
            element.Position = field.Data.GetPosition(x, y);
            element.Direction = Direction.DOWN;
            field.Elements.Add(element);
            return element;
        }

        public int NextElementId()
        {
            return m_nextElementId++;
        }

        /// <summary>A new item of the type, with an id of its own.</summary>
        public ItemView NewItem(int typeId, int count = 1)
        {
            var item = ItemTypes[typeId].Clone();
            item.Id = m_nextItemId++;
            item.Count = count;
            return item;
        }

        private DetailNote Note(DetailNoteType type)
        {
            return DetailNotes[type] = new DetailNote();
        }

        public Account CreateAccount()
        {
            var account = new Account { Id = m_nextAccountId++, LoginCode = Guid.NewGuid().ToString("N") };
            Accounts.Add(account);
            return account;
        }

        public Character CreateCharacter(Account account, RegisterCharaData data)
        {
            var character = new Character
            {
                Id = m_nextCharacterId++, Name = data.Name, ClassType = data.ClassType, Sex = data.Sex,
                HairNumber = data.HairNumber, HairColor = data.HairColor, FaceNumber = data.FaceNumber,
            };
            character.ElementId = NextElementId();
            character.FieldId = START_FIELD;
            character.Position = Fields[START_FIELD].Data.GetPosition(3, 3);
            character.Abilities.AddRange(AbilityTypes.Values.Select(a => new AbilityView
            {
                Id = a.Id, Name = a.Name, NeedAp = a.NeedAp, TargetType = a.TargetType, IsBattleOnly = a.IsBattleOnly,
            }));
            character.Items.Add(NewItem(1, 3));
            character.Items.Add(NewItem(2));
            character.Items.Add(NewItem(3));
            character.Items.Add(NewItem(4, 3));
            character.Equips[EquipPosition.WEAPON] = character.Items[1].Id;
            character.ItemBook.UnionWith(new[] { 1, 2, 3, 4 });
            // a welcome in the gift box: the proof a class change asks for, and some GP
            Gifts[character.Id] = new List<GiftView>
            {
                new GiftView { Id = 1, ItemTypeId = 6, ItemName = "しょうめいしょ", ItemCount = 1, Message = "ようこそ!転職に使ってね", CreatedDate = DateTime.Today },
                new GiftView { Id = 2, ItemTypeId = -1, Gp = 300, Message = "おこづかい", CreatedDate = DateTime.Today },
            };
            account.Characters.Add(character);
            return character;
        }

        public Character FindCharacter(string name)
        {
            return Accounts.SelectMany(a => a.Characters).FirstOrDefault(c => c.Name == name);
        }

        public Character FindCharacter(long id)
        {
            return Accounts.SelectMany(a => a.Characters).FirstOrDefault(c => c.Id == id);
        }

        public bool AreFriends(long a, long b)
        {
            return Friendships.Contains((System.Math.Min(a, b), System.Math.Max(a, b)));
        }

        public void SetFriends(long a, long b, bool areFriends)
        {
            var pair = (System.Math.Min(a, b), System.Math.Max(a, b));
            if (areFriends)
            {
                Friendships.Add(pair);
            }
            else
            {
                Friendships.Remove(pair);
            }
        }

        public Account FindAccount(LoginData loginData)
        {
            return Accounts.FirstOrDefault(a => a.Id == loginData.AccountId && a.LoginCode == loginData.LoginCode);
        }
    }
}
