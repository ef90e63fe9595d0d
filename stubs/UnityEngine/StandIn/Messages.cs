// Stand-in for Unity (UnityEngine): finds a script's messages (Awake, Start, ...) by name and calls them safely.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// The messages of one script type. Each is the first parameterless method of that name (any access level)
    /// found on the most derived type, walking base types (private base methods are not inherited); only that one
    /// is called, virtual dispatch does the rest. Unity's Reset is an editor message and is never looked up.
    /// </summary>
    internal sealed class Messages
    {
        private const BindingFlags Declared =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, Messages> s_cache = new Dictionary<Type, Messages>();

        private Messages(Type type)
        {
            Awake = Find(type, "Awake");
            Start = Find(type, "Start");
            Update = Find(type, "Update");
            FixedUpdate = Find(type, "FixedUpdate");
            OnDestroy = Find(type, "OnDestroy");
        }

        internal MethodInfo Awake { get; }

        internal MethodInfo Start { get; }

        internal MethodInfo Update { get; }

        internal MethodInfo FixedUpdate { get; }

        internal MethodInfo OnDestroy { get; }

        /// <summary>True when the frame loop has something to call (Start, Update or FixedUpdate).</summary>
        internal bool Ticks => Start is not null || Update is not null || FixedUpdate is not null;

        internal static Messages For(Type type)
        {
            if (!s_cache.TryGetValue(type, out Messages messages))
            {
                messages = new Messages(type);
                s_cache[type] = messages;
            }
            return messages;
        }

        private static MethodInfo Find(Type type, string name)
        {
            // The stand-in's own classes declare no messages: stop at the first type of this assembly.
            for (Type t = type; t is not null && t.Assembly != typeof(Messages).Assembly; t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
                if (method is not null && !method.IsGenericMethodDefinition)
                {
                    return method;
                }
            }
            return null;
        }

        /// <summary>Calls the message; an exception is logged to stderr and the frame goes on, as in Unity.</summary>
        internal static void Call(MonoBehaviour target, MethodInfo method)
        {
            if (method is null)
            {
                return;
            }
            try
            {
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Report(target.GetType().FullName + "." + method.Name, e);
            }
        }

        /// <summary>Writes the exception with its stack trace to stderr, leaving out the reflection frames.</summary>
        internal static void Report(string where, Exception e)
        {
            Console.Error.WriteLine("Exception in " + where + ":");
            foreach (string line in e.ToString().Split('\n'))
            {
                if (!line.Contains(" at System.Reflection."))
                {
                    Console.Error.WriteLine(line.TrimEnd('\r'));
                }
            }
        }
    }
}
