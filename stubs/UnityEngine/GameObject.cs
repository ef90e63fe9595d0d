// Stand-in for Unity (UnityEngine): GameObject, a named node of the scene that holds components.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>inScene false: an object outside the scene (a prefab asset, or a clone being built).</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = (Transform)CreateComponent(typeof(RectTransform));
            if (inScene)
            {
                InScene = true;
                transform.Attach(null);
            }
        }

        internal bool InScene { get; set; }

        /// <summary>Set while the object is being destroyed, so a second destroy does nothing.</summary>
        internal bool Dying { get; set; }

        internal List<Component> Components { get; } = new List<Component>();

        public Transform transform { get; }

        public GameObject gameObject => this;

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get; private set; } = true;

        internal bool ActiveInHierarchy
        {
            get
            {
                for (Transform t = transform; t is not null; t = t.parent)
                {
                    if (!t.gameObject.activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>Activating runs Awake on the scripts that were waiting for it.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Scene.Wake(this);
            }
        }

        /// <summary>The first active scene object of that name, depth-first.</summary>
        public static GameObject Find(string name) => Scene.Find(name);

        public T AddComponent<T>() where T : Component
        {
            Component component = CreateComponent(typeof(T));
            if (InScene)
            {
                Scene.Join(component);
            }
            return (T)(object)component;
        }

        /// <summary>Makes the component and adds it, without any message (the scene decides about Awake).</summary>
        internal Component CreateComponent(Type type)
        {
            Component.Owner = this;
            Component component;
            try
            {
                component = (Component)Activator.CreateInstance(type, true);
            }
            finally
            {
                Component.Owner = null;
            }
            Components.Add(component);
            return component;
        }

        internal Component GetComponent(Type type) => Components.Find(type.IsInstanceOfType);

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => Components.OfType<T>().ToArray();

        /// <summary>Depth-first over this object and its descendants, active objects only.</summary>
        public T GetComponentInChildren<T>()
        {
            return ActiveInHierarchy ? Walk(this, false).SelectMany(go => go.Components).OfType<T>().FirstOrDefault()
                : default(T);
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return includeInactive || ActiveInHierarchy
                ? Walk(this, includeInactive).SelectMany(go => go.Components).OfType<T>().ToArray()
                : new T[0];
        }

        /// <summary>This object and its descendants, depth-first, parents first.</summary>
        private static IEnumerable<GameObject> Walk(GameObject go, bool includeInactive)
        {
            yield return go;
            foreach (Transform child in go.transform.Children)
            {
                if (includeInactive || child.gameObject.activeSelf)
                {
                    foreach (GameObject descendant in Walk(child.gameObject, includeInactive))
                    {
                        yield return descendant;
                    }
                }
            }
        }
    }
}
