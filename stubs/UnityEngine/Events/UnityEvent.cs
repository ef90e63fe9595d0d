// Stand-in for Unity (UnityEngine.Events): UnityEvent<T0>, a list of listeners, and its UnityAction<T0>.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> m_listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => m_listeners.Add(call);

        /// <summary>Calls the prefab's calls, then the listeners in the order they were added (over a copy of the list).</summary>
        public void Invoke(T0 arg0)
        {
            InvokePersistentCalls(new object[] { arg0 });
            foreach (UnityAction<T0> listener in m_listeners.ToArray())
            {
                listener(arg0);
            }
        }
    }
}
