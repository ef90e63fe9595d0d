/*
 * Loads help topics from a CSV resource into a title-to-text map and serves them by title.
 * LoadHelp must run first, because until then the map is null and both lookups throw.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

public class HelpManager
{
    public static HelpManager Instance { get { return instance; } }

    private static readonly HelpManager instance = new HelpManager();

    private Dictionary<string, string> m_helps = null;        

    /// <summary>ヘルプCSVのアドレス(設定). 既定はこのマシンの Help/help.csv.</summary>
    public static string HelpUrl = new System.Uri(UnityEngine.Application.dataPath + "/Help/help.csv").AbsoluteUri;

    private HelpManager()
    {
    }

    public void LoadHelp()
    {
        string URL = HelpUrl;
        using WebClient wc = new WebClient();

        Encoding encodeType = Encoding.UTF8;

        // WebClient opens the URL as a stream, so the default file URI under the data path and a
        // remote address are read the same way. The whole body is read at once and blocks the
        // caller.
        using (Stream st = wc.OpenRead(URL))
        using (StreamReader sr = new StreamReader(st, encodeType))
        {
            var csv = new CSVReader(sr.ReadToEnd());
            // Each call replaces the previous map.
            m_helps = new Dictionary<string, string>(csv.Lines.Count);
            foreach (var line in csv.Lines)
            {
                // Double quotes are stripped from both fields, and a repeated title keeps the text
                // of its last row.
                string title = line.GetString("Title").Replace("\"", "");
                string text = line.GetString("Text").Replace("\"", "");
                m_helps[title] = text;
            }
        }
    }

    public List<string> GetTitles()
    {
        return m_helps.Keys.ToList();
    }

    public string GetHelp(string title)
    {
        // An unknown title throws KeyNotFoundException.
        return m_helps[title];
    }
}
