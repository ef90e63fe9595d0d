// Stand-in for Unity (UnityEngine): where Resources.Load finds prefab files, and the blank placeholder assets.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.StandIn
{
    internal static class ResourceStore
    {
        /// <summary>
        /// LoadAll&lt;Sprite&gt; returns this many blank sprites for any sheet. The code indexes the arrays without
        /// a bounds check up to 19 (AutoTileComponent: 11 + 8), 5 (unit body sheets: direction 4 + step 1; the
        /// character-making screens: 2 * 2 + 1), 4 (tile types) and 2 (seed states); TileComponent compares its
        /// chip index with Length and logs a warning for each tile past it, and the chip numbers the code names
        /// go up to 91. 256 covers all of these with room for a map's chip numbers.
        /// </summary>
        internal const int SheetLength = 256;

        private static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Object> s_placeholders = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Object[]> s_sheets = new Dictionary<string, Object[]>();
        private static Dictionary<string, string> s_files;
        private static string s_root;

        internal static string Root
        {
            get => s_root ??= DefaultRoot();
            set
            {
                s_root = Path.GetFullPath(value);
                Clear();
            }
        }

        /// <summary>The parent folder of the Resources root, as Application.dataPath is to Assets/Resources.</summary>
        internal static string DataPath => Path.GetDirectoryName(Path.GetFullPath(Root).TrimEnd('/', '\\'));

        private static string DefaultRoot()
        {
            string beside = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (Directory.Exists(beside))
            {
                return beside;
            }
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir is not null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "002_Assets", "Resources");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            return beside;
        }

        /// <summary>Forgets the file index and every parsed prefab (files written since are then found).</summary>
        internal static void Clear()
        {
            s_files = null;
            s_prefabs.Clear();
        }

        private static string Key(string path) => path.Replace('\\', '/').Trim('/').ToLowerInvariant();

        /// <summary>The prefab at the load path (any case), parsed once; null if there is no such file.</summary>
        internal static GameObject LoadPrefab(string path)
        {
            string key = Key(path);
            if (s_prefabs.TryGetValue(key, out GameObject prefab))
            {
                return prefab;
            }
            if (s_files is null)
            {
                s_files = new Dictionary<string, string>();
                if (Directory.Exists(Root))
                {
                    foreach (string file in Directory.EnumerateFiles(Root, "*.prefab", SearchOption.AllDirectories))
                    {
                        string relative = Path.GetRelativePath(Root, file);
                        s_files[Key(relative.Substring(0, relative.Length - ".prefab".Length))] = file;
                    }
                }
            }
            prefab = s_files.TryGetValue(key, out string found) ? PrefabParser.Parse(found) : null;
            s_prefabs[key] = prefab;
            return prefab;
        }

        /// <summary>A blank asset (Sprite, AudioClip, Font...) named after the path's last segment.</summary>
        internal static Object Placeholder(Type type, string path)
        {
            string key = type.FullName + ":" + Key(path);
            if (!s_placeholders.TryGetValue(key, out Object asset))
            {
                asset = Blank(type, LastSegment(path));
                s_placeholders[key] = asset;
            }
            return asset;
        }

        /// <summary>SheetLength blanks named "&lt;last segment&gt;_&lt;index&gt;"; a new array each call.</summary>
        internal static T[] Sheet<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + Key(path);
            if (!s_sheets.TryGetValue(key, out Object[] sheet))
            {
                sheet = new Object[SheetLength];
                for (int i = 0; i < sheet.Length; i++)
                {
                    sheet[i] = Blank(typeof(T), LastSegment(path) + "_" + i);
                }
                s_sheets[key] = sheet;
            }
            return Array.ConvertAll(sheet, asset => (T)asset);
        }

        private static string LastSegment(string path) =>
            Path.GetFileName(path.Replace('\\', '/').TrimEnd('/'));

        private static Object Blank(Type type, string name)
        {
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject) || type.IsAbstract)
            {
                throw new NotSupportedException("No placeholder for " + type.Name + " (" + name + ")");
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
