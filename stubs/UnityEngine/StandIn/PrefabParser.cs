// Stand-in for Unity (UnityEngine): reads prefab files, the plain-text stand-in for Unity's prefabs.
//
// Prefab file format: <ResourcesRoot>/<load path>.prefab, UTF-8; the load path matches case-insensitively.
//   One line a GameObject; two spaces of indent a level; the first line is the one root.
//     Name [inactive] [tag=X] : Comp, Comp(field=value, field=value)
//   - Name is the GameObject's name (it may hold spaces, not ':'). The flags and the ": ..." part are optional;
//     [inactive] makes the object start inactive (activeSelf false), [tag=X] sets its tag.
//   - Comp is a component type: a short name is tried in UnityEngine and UnityEngine.UI, then as a full name
//     (Namespace.Type, or a type of the global namespace; Outer+Inner for a nested type) in every loaded assembly.
//     Transform or RectTransform names the object's own transform (to set its values) instead of adding one.
//   - field=value sets a field (any access level, declared on the type or a base type) or a settable property:
//       12, -1.5, true, an enum value by name, "a quoted string" (with \" \\ \n escapes) or one unquoted word,
//       (x,y) or (x,y,z) for Vector2/Vector3, (r,g,b) or (r,g,b,a) for Color (0..1),
//       [a, b, c] for an array,
//       a name for an art type (Sprite, AudioClip, Font...): the blank placeholder of that name,
//       @path for an object of this prefab by the names of the children leading to it from the root
//       (@ alone is the root, @Canvas/UIRoot the child UIRoot of the root's child Canvas); it becomes that
//       GameObject, its Transform, or its component of the field's type;
//       @path:Component.Method for a UnityEvent field wires that method of that component to the event
//       (@:InputComponent.EndEdit is the method EndEdit of the root's InputComponent).
//   - Blank lines and lines whose first non-blank character is '#' are skipped.
// Example:
//   LoginContents
//     GameStartSelect : Text(text="Game start"), NewUI.SelectElementComponent(id=1)
//     AssociationAccountSelect [inactive] : Text, NewUI.SelectElementComponent(id=2)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine.Events;

namespace UnityEngine.StandIn
{
    internal static class PrefabParser
    {
        private const BindingFlags Declared =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Regex s_flag = new Regex(@"\[(inactive|tag=([^\]]*))\]");
        private static readonly Regex s_component = new Regex(@"^([\w.+`]+)\s*(?:\((.*)\))?$", RegexOptions.Singleline);
        private static readonly Regex s_argument = new Regex(@"^(\w+)\s*=\s*(.*)$", RegexOptions.Singleline);
        private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        /// <summary>Builds the prefab as objects outside the scene (an asset: no messages ever run on it).</summary>
        internal static GameObject Parse(string file)
        {
            string[] lines = File.ReadAllLines(file);
            List<GameObject> chain = new List<GameObject>();
            List<(string Where, Action<GameObject> Resolve)> references = new List<(string, Action<GameObject>)>();
            for (int i = 0; i < lines.Length; i++)
            {
                string text = lines[i].Trim();
                string where = file + ":" + (i + 1) + ": ";
                int indent = lines[i].Length - lines[i].TrimStart(' ').Length;
                if (text.Length == 0 || text[0] == '#')
                {
                    continue;
                }
                if (indent % 2 != 0 || indent / 2 > chain.Count || (indent == 0 && chain.Count > 0))
                {
                    throw new FormatException(where + "indent must be two spaces a level, under one root");
                }
                GameObject go = Catch(where, () => ParseObject(text, references, where));
                if (indent > 0)
                {
                    go.transform.Attach(chain[indent / 2 - 1].transform);
                }
                chain.RemoveRange(indent / 2, chain.Count - indent / 2);
                chain.Add(go);
            }
            if (chain.Count == 0)
            {
                throw new FormatException(file + ": no GameObject");
            }
            references.ForEach(reference => Catch(reference.Where, () => { reference.Resolve(chain[0]); return 0; }));
            return chain[0];
        }

        private static T Catch<T>(string where, Func<T> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                throw new FormatException(where + e.Message, e);
            }
        }

        private static GameObject ParseObject(string text, List<(string, Action<GameObject>)> references, string where)
        {
            int colon = text.IndexOf(':');
            string head = colon < 0 ? text : text.Substring(0, colon);
            GameObject go = new GameObject(s_flag.Replace(head, "").Trim(), false);
            foreach (Match flag in s_flag.Matches(head))
            {
                if (flag.Groups[2].Success)
                {
                    go.tag = flag.Groups[2].Value;
                }
                else
                {
                    go.SetActive(false);
                }
            }
            foreach (string item in Split(colon < 0 ? "" : text.Substring(colon + 1)))
            {
                Match component = s_component.Match(item);
                if (!component.Success)
                {
                    throw new FormatException("expected Type or Type(field=value, ...), got " + item);
                }
                Type type = FindType(component.Groups[1].Value);
                Component target = typeof(Transform).IsAssignableFrom(type) ? go.transform : go.CreateComponent(type);
                foreach (string argument in Split(component.Groups[2].Value))
                {
                    Match pair = s_argument.Match(argument);
                    if (!pair.Success)
                    {
                        throw new FormatException("expected field=value, got " + argument);
                    }
                    Assign(target, pair.Groups[1].Value, pair.Groups[2].Value.Trim(), references, where);
                }
            }
            return go;
        }

        private static Type FindType(string name)
        {
            if (!s_types.TryGetValue(name, out Type type))
            {
                Assembly engine = typeof(Object).Assembly;
                type = engine.GetType("UnityEngine." + name) ?? engine.GetType("UnityEngine.UI." + name);
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type ??= assembly.GetType(name);
                }
                if (type is null || !typeof(Component).IsAssignableFrom(type))
                {
                    throw new FormatException("no component type named " + name);
                }
                s_types[name] = type;
            }
            return type;
        }

        /// <summary>Sets the field or settable property: at once, or when the tree is built (an @ reference).</summary>
        private static void Assign(Component target, string member, string value,
            List<(string, Action<GameObject>)> references, string where)
        {
            for (Type t = target.GetType(); t is not null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(member, Declared);
                PropertyInfo property = field is null ? t.GetProperty(member, Declared) : null;
                if (field is null && property?.SetMethod is null)
                {
                    continue;
                }
                Type type = field?.FieldType ?? property.PropertyType;
                Action<object> set = v =>
                {
                    if (field is not null)
                    {
                        field.SetValue(target, v);
                    }
                    else
                    {
                        property.SetValue(target, v);
                    }
                };
                if (value.StartsWith("@") && typeof(UnityEventBase).IsAssignableFrom(type))
                {
                    UnityEventBase unityEvent = (UnityEventBase)(field?.GetValue(target) ?? property.GetValue(target));
                    references.Add((where, root => AddCall(root, value.Substring(1), unityEvent)));
                }
                else if (value.StartsWith("@"))
                {
                    references.Add((where, root => set(Resolve(root, value.Substring(1), type))));
                }
                else
                {
                    set(Convert(value, type));
                }
                return;
            }
            throw new FormatException(target.GetType().Name + " has no field or settable property " + member);
        }

        /// <summary>Wires "path:Component.Method" to the event, as Unity's inspector does.</summary>
        private static void AddCall(GameObject root, string value, UnityEventBase unityEvent)
        {
            int colon = value.IndexOf(':');
            int dot = value.LastIndexOf('.');
            if (colon < 0 || dot < colon)
            {
                throw new FormatException("expected @path:Component.Method for an event, got @" + value);
            }
            Type type = FindType(value.Substring(colon + 1, dot - colon - 1));
            Object target = (Object)Resolve(root, value.Substring(0, colon), type);
            MethodInfo method = type.GetMethod(value.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?? throw new FormatException(type.Name + " has no method " + value.Substring(dot + 1));
            unityEvent.AddPersistentCall(target, method);
        }

        private static object Resolve(GameObject root, string path, Type type)
        {
            GameObject go = root;
            foreach (string name in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                go = go.transform.Find(name)?.gameObject ?? throw new FormatException("no object at @" + path);
            }
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                return go;
            }
            if (type.IsAssignableFrom(go.transform.GetType()))
            {
                return go.transform;
            }
            return go.GetComponent(type) ?? throw new FormatException("@" + path + " has no " + type.Name);
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(string))
            {
                return Unquote(value);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, Unquote(value), true);
            }
            if (type.IsPrimitive)
            {
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color))
            {
                List<string> parts = Split(value.Trim().TrimStart('(').TrimEnd(')'));
                float[] n = parts.ConvertAll(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                if (type == typeof(Vector2))
                {
                    return new Vector2(n[0], n[1]);
                }
                return type == typeof(Vector3) ? new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f)
                    : new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
            }
            if (type.IsArray)
            {
                List<string> items = Split(value.Trim().TrimStart('[').TrimEnd(']'));
                Array array = Array.CreateInstance(type.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(Convert(items[i], type.GetElementType()), i);
                }
                return array;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return ResourceStore.Placeholder(type, Unquote(value));
            }
            throw new FormatException("cannot write a value of type " + type.Name);
        }

        private static string Unquote(string value)
        {
            bool quoted = value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"';
            return quoted ? Regex.Unescape(value.Substring(1, value.Length - 2)) : value;
        }

        /// <summary>Splits at the commas outside quotes, parentheses and brackets; drops empty parts.</summary>
        private static List<string> Split(string text)
        {
            List<string> parts = new List<string>();
            int depth = 0;
            int start = 0;
            bool quoted = false;
            for (int i = 0; i <= text.Length; i++)
            {
                char ch = i < text.Length ? text[i] : ',';
                if (quoted)
                {
                    i += ch == '\\' ? 1 : 0;
                    quoted = ch != '"';
                }
                else if (ch == '"')
                {
                    quoted = true;
                }
                else if (ch == '(' || ch == '[' || ch == ')' || ch == ']')
                {
                    depth += ch == '(' || ch == '[' ? 1 : -1;
                }
                else if (ch == ',' && depth == 0)
                {
                    parts.Add(text.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            return parts.FindAll(part => part.Length > 0);
        }
    }
}
