// Stand-in for Unity (UnityEngine): Instantiate's deep clone of a GameObject subtree with its serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// Copies, for each component, the fields Unity would serialize: public or [SerializeField], not static, not
    /// readonly, not [NonSerialized], of a value type, string, UnityEngine.Object, or a T[] / List&lt;T&gt; of those
    /// (a new array or list), or a UnityEvent (a new one with the prefab's calls). References to objects inside the cloned subtree point to their clones. The field
    /// lists are cached per type (TilePool clones one tile 2,304 times at start-up).
    /// </summary>
    internal static class Cloner
    {
        private enum Kind
        {
            Single,
            Array,
            List,
            Event,
        }

        private static readonly Dictionary<Type, List<(FieldInfo Field, Kind Kind)>> s_fields =
            new Dictionary<Type, List<(FieldInfo Field, Kind Kind)>>();

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> pairs = new List<Component>();
            GameObject clone = Copy(original, map, pairs);
            clone.name = original.name + "(Clone)";
            for (int i = 0; i < pairs.Count; i += 2)
            {
                CopyFields(pairs[i], pairs[i + 1], map);
            }
            Scene.Adopt(clone);
            return clone;
        }

        private static GameObject Copy(GameObject source, Dictionary<Object, Object> map, List<Component> pairs)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            foreach (Component component in source.Components)
            {
                Component twin = component is Transform ? copy.transform : copy.CreateComponent(component.GetType());
                map[component] = twin;
                pairs.Add(component);
                pairs.Add(twin);
            }
            foreach (Transform child in source.transform.Children)
            {
                Copy(child.gameObject, map, pairs).transform.Attach(copy.transform);
            }
            return copy;
        }

        private static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            foreach ((FieldInfo field, Kind kind) in FieldsOf(source.GetType()))
            {
                object value = field.GetValue(source);
                if (value is null || kind == Kind.Single)
                {
                    field.SetValue(target, Remap(value, map));
                }
                else if (kind == Kind.Event)
                {
                    UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(field.FieldType);
                    ((UnityEventBase)value).CopyPersistentCallsTo(copy, target => (Object)Remap(target, map));
                    field.SetValue(target, copy);
                }
                else if (kind == Kind.Array)
                {
                    Array items = (Array)value;
                    Array copy = Array.CreateInstance(field.FieldType.GetElementType(), items.Length);
                    for (int i = 0; i < items.Length; i++)
                    {
                        copy.SetValue(Remap(items.GetValue(i), map), i);
                    }
                    field.SetValue(target, copy);
                }
                else
                {
                    IList copy = (IList)Activator.CreateInstance(field.FieldType);
                    foreach (object item in (IList)value)
                    {
                        copy.Add(Remap(item, map));
                    }
                    field.SetValue(target, copy);
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map) =>
            value is Object obj && map.TryGetValue(obj, out Object twin) ? twin : value;

        private static List<(FieldInfo Field, Kind Kind)> FieldsOf(Type type)
        {
            if (s_fields.TryGetValue(type, out List<(FieldInfo Field, Kind Kind)> fields))
            {
                return fields;
            }
            fields = new List<(FieldInfo Field, Kind Kind)>();
            const BindingFlags declared =
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(declared))
                {
                    bool serialized = (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                        && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false);
                    if (serialized && KindOf(field.FieldType, out Kind kind))
                    {
                        fields.Add((field, kind));
                    }
                }
            }
            s_fields[type] = fields;
            return fields;
        }

        /// <summary>
        /// A field whose type is a custom class, or a list or array of one, is never copied here,
        /// so the clone keeps what its constructor sets; Unity also copies the fields of classes
        /// marked [Serializable]. Every value type counts here, so any struct is copied by
        /// assignment, while Unity skips structs that are neither its own types nor marked
        /// [Serializable].
        /// </summary>
        private static bool KindOf(Type type, out Kind kind)
        {
            if (typeof(UnityEventBase).IsAssignableFrom(type))
            {
                kind = Kind.Event;
                return true;
            }
            kind = type.IsArray ? Kind.Array : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)
                ? Kind.List : Kind.Single;
            Type element = kind == Kind.Array ? type.GetElementType()
                : kind == Kind.List ? type.GetGenericArguments()[0] : type;
            return (kind != Kind.Array || type.GetArrayRank() == 1)
                && (element.IsValueType || element == typeof(string) || typeof(Object).IsAssignableFrom(element));
        }
    }
}
