using System.Collections.Generic;

/// <summary>
/// 図鑑をスタティックに参照するときに使う.
/// </summary>
public class DetailNoteList
{
    /// <summary>図鑑.</summary>
    private Dictionary<DetailNoteType, DetailNote> m_notes = null;

    /// <summary>唯一のインスタンス.</summary>
    private static readonly DetailNoteList instance = new DetailNoteList();

    /// <summary>図鑑一覧.</summary>
    public static DetailNoteList Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// 図鑑を作成.
    /// </summary>
    private DetailNoteList()
    {
        // 図鑑ディクショナリを作成
        m_notes = new Dictionary<DetailNoteType, DetailNote>();
    }

    /// <summary>
    /// 図鑑を追加.
    /// </summary>
    /// <param name="type">図鑑タイプ.</param>
    /// <param name="note">ノート.</param>
    public void AddNote(DetailNoteType type, DetailNote note)
    {
        m_notes[type] = note;
    }

    /// <summary>
    /// ノートを追加します.
    /// </summary>
    /// <param name="type">ノートタイプ.</param>
    /// <param name="id">ID.</param>
    /// <param name="name">名前.</param>
    /// <param name="text">本文.</param>
    /// <param name="option">オプション.</param>
    public void AddNote(DetailNoteType type, int id, string name, string text, DetailNote.DetailNoteOption option = null)
    {
        if (!m_notes.ContainsKey(type))
        {
            m_notes[type] = new DetailNote();
        }
        
        m_notes[type].AddText(id, name, text, option);
    }

    /// <summary>
    /// ノートの種類から図鑑を返します.
    /// </summary>
    /// <param name="type">ノートのタイプ.</param>
    /// <returns>図鑑.</returns>
    public DetailNote GetByType(DetailNoteType type)
    {
        return m_notes[type];
    }
}
