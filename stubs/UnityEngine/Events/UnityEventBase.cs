// Stand-in for Unity (UnityEngine.Events): UnityEventBase, the calls that a prefab wires to an event (Unity's
// "persistent" listeners); Instantiate copies them onto the clone's own objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        private readonly List<(Object Target, MethodInfo Method)> m_persistentCalls = new List<(Object, MethodInfo)>();

        internal void AddPersistentCall(Object target, MethodInfo method) => m_persistentCalls.Add((target, method));

        /// <summary>Gives the other event these calls, each target mapped (to its clone).</summary>
        internal void CopyPersistentCallsTo(UnityEventBase other, Func<Object, Object> map) =>
            m_persistentCalls.ForEach(call => other.AddPersistentCall(map(call.Target), call.Method));

        protected void InvokePersistentCalls(object[] args) =>
            m_persistentCalls.ForEach(call => call.Method.Invoke(call.Target, args));
    }
}
