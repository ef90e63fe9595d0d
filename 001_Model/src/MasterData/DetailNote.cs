using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// 図鑑.
/// </summary>
[ProtoContract]
public class DetailNote
{
    /// <summary>IDのディクショナリ.</summary>
    [ProtoMember(1)]
    private Dictionary<int, Note> m_texts = null;

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public DetailNote()
    {
        m_texts = new Dictionary<int, Note>();
    }

    /// <summary>
    /// テキストを追加します.
    /// </summary>
    /// <param name="id">ID.</param>
    /// <param name="name">名前.</param>
    /// <param name="text">説明文.</param>
    /// <param name="option">オプション.</param>
    public void AddText(int id, string name, string text, DetailNoteOption option = null)
    {
        if (m_texts.ContainsKey(id))
        {
            throw new Exception("Is already exist id: " + id + " from " + name + " / " + text);
        }
        
        m_texts[id] = new Note(id, name, text, option);
    }

    /// <summary>
    /// IDからテキストを取り出します.
    /// </summary>
    /// <param name="id">ID.</param>
    /// <returns>ノート.</returns>
    public Note GetById(int id)
    {
        return m_texts[id];
    }

    /// <summary>
    /// ノート.
    /// </summary>
    [ProtoContract]
    public class Note
    {
        /// <summary>ID.</summary>
        [ProtoMember(1)]
        public int Id
        {
            get;
            private set;
        }

        /// <summary>名前.</summary>
        [ProtoMember(2)]
        public string Name
        {
            get;
            private set;
        }

        /// <summary>詳細.</summary>
        [ProtoMember(3)]
        public string Details
        {
            get;
            private set;
        }

        /// <summary>オプション.</summary>
        [ProtoMember(4)]
        public DetailNoteOption Option
        {
            get;
            private set;
        }

        /// <summary>
        /// デフォルトコンストラクタ.
        /// </summary>
        public Note()
        {
        }

        /// <summary>
        /// ノート.
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="name">名前.</param>
        /// <param name="details">詳細.</param>
        /// <param name="option">オプション.</param>
        public Note(int id, string name, string details, DetailNoteOption option = null)
        {
            Id = id;
            Name = name;
            Details = details;
            Option = option;
        }
    }

    /// <summary>
    /// ノートオプション.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(1000, typeof(DetailNoteWeaponOption))]
    public abstract class DetailNoteOption
    {
    }

    /// <summary>
    /// ノート武器オプション.
    /// </summary>
    [ProtoContract]
    public class DetailNoteWeaponOption : DetailNoteOption
    {
        /// <summary>武器スキル.</summary>
        [ProtoMember(1)]
        public SkillType WeaponSkill
        {
            get;
            set;
        }

        /// <summary>
        /// デフォルトコンストラクタ.
        /// </summary>
        public DetailNoteWeaponOption()
        {
        }
    }
}
