/*
 * Splits CSV text into rows with a one-pass state machine, takes the first row as column names,
 * and builds one Line per later row that maps each column name to its value. Quote characters only
 * switch quoted mode and are kept in the value, so commas and line breaks inside quotes stay part
 * of it.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 1行目を列名とするCSVを読みます. ダブルクォートで囲んだ値はそのまま返します.
/// </summary>
public class CSVReader
{
    /// <summary>
    /// 1行分のデータ.
    /// </summary>
    public class Line
    {
        /// <summary>列名ごとの値.</summary>
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

        /// <summary>
        /// 値を列名で渡すコンストラクタ.
        /// </summary>
        public Line(List<string> columns, List<string> values)
        {
            for (int i = 0; i < columns.Count; i++)
            {
                // Columns without a value get an empty string, and extra values are dropped: with
                // header id,name and row 1, name is empty. A repeated column name keeps the later
                // value.
                m_values[columns[i]] = i < values.Count ? values[i] : "";
            }
        }

        /// <summary>列の値を返します.</summary>
        public string GetString(string column)
        {
            // An unknown column makes the dictionary indexer throw KeyNotFoundException.
            return m_values[column];
        }
    }

    /// <summary>データ行.</summary>
    public List<Line> Lines { get; private set; }

    /// <summary>
    /// CSVの文字列から読むコンストラクタ.
    /// </summary>
    public CSVReader(string csvText)
    {
        Lines = new List<Line>();
        var rows = Parse(csvText);
        // Starts at 1 to skip the header; empty text gives no rows and so no Lines.
        for (int i = 1; i < rows.Count; i++)
        {
            Lines.Add(new Line(rows[0], rows[i]));
        }
    }

    /// <summary>行と値に分けます. クォートの中の改行とカンマは値の一部です.</summary>
    private static List<List<string>> Parse(string text)
    {
        var rows = new List<List<string>>();
        var row = new List<string>();
        var value = new StringBuilder();
        bool isQuoted = false;
        foreach (char c in text)
        {
            if (c == '"')
            {
                isQuoted = !isQuoted;
                // The quote stays in the value, so the field "x,y" comes back with its quotes; a
                // doubled quote toggles twice and keeps both characters.
                value.Append(c);
            }
            else if (c == ',' && !isQuoted)
            {
                row.Add(value.ToString());
                value.Clear();
            }
            else if ((c == '\n' || c == '\r') && !isQuoted)
            {
                // Blank lines and the LF of a CRLF pair are skipped because nothing is pending; a
                // line ending in a comma still gets a trailing empty value.
                if (value.Length > 0 || row.Count > 0)
                {
                    row.Add(value.ToString());
                    rows.Add(row);
                    row = new List<string>();
                    value.Clear();
                }
            }
            else
            {
                value.Append(c);
            }
        }
        // Keeps a last row that has no final line break.
        if (value.Length > 0 || row.Count > 0)
        {
            row.Add(value.ToString());
            rows.Add(row);
        }
        return rows;
    }
}
