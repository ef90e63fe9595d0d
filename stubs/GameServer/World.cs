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

        public List<Account> Accounts { get; } = new List<Account>();

        /// <summary>The names and notes of classes, items, abilities and enemies (DetailNoteCommand at login).</summary>
        public Dictionary<DetailNoteType, DetailNote> DetailNotes { get; } = new Dictionary<DetailNoteType, DetailNote>();

        public World()
        {
            var classes = Note(DetailNoteType.PLAYER_CLASS);
            classes.AddText((int)PlayerClassType.FIGHTER, "ファイター", "剣と盾で前に立つ戦士。HPと攻撃力が高い。");
            classes.AddText((int)PlayerClassType.MAGICIAN, "マジシャン", "攻撃魔法を使う魔法使い。魔法攻撃力が高い。");
            classes.AddText((int)PlayerClassType.CLERIC, "クレリック", "回復魔法で仲間を支える僧侶。");
            Note(DetailNoteType.ITEM);
            Note(DetailNoteType.ABILITY);
            Note(DetailNoteType.ENEMY);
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
            account.Characters.Add(character);
            return character;
        }

        public Character FindCharacter(string name)
        {
            return Accounts.SelectMany(a => a.Characters).FirstOrDefault(c => c.Name == name);
        }

        public Account FindAccount(LoginData loginData)
        {
            return Accounts.FirstOrDefault(a => a.Id == loginData.AccountId && a.LoginCode == loginData.LoginCode);
        }
    }
}
