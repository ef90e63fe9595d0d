// Stand-in for Unity (UnityEngine): Component, the base of everything attached to a GameObject.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        /// <summary>The GameObject that is creating a component right now (read by the constructor).</summary>
        [ThreadStatic]
        internal static GameObject Owner;

        private readonly GameObject m_gameObject;

        protected Component()
        {
            m_gameObject = Owner;
        }

        public GameObject gameObject => m_gameObject;

        public Transform transform => m_gameObject.transform;

        internal override string GetName() => m_gameObject.name;

        internal override void SetName(string value) => m_gameObject.name = value;

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>() => m_gameObject.GetComponentsInChildren<T>();
    }
}
