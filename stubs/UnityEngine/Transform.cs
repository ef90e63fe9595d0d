// Stand-in for Unity (UnityEngine): Transform, the parent/children hierarchy and the (rotation-free) placement.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [SerializeField]
        private Vector3 m_localPosition;

        [SerializeField]
        private Vector3 m_localScale = Vector3.one;

        internal Transform()
        {
        }

        internal List<Transform> Children { get; } = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 localPosition { get => m_localPosition; set => m_localPosition = value; }

        public Vector3 localScale { get => m_localScale; set => m_localScale = value; }

        /// <summary>World position: the parents' positions added up (no rotation or scale is applied).</summary>
        public Vector3 position
        {
            get => parent is null ? m_localPosition : parent.position + m_localPosition;
            set => m_localPosition = parent is null ? value : value - parent.position;
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            Detach();
            Attach(parent);
            if (worldPositionStays)
            {
                position = world;
            }
            Scene.Wake(gameObject);
        }

        /// <summary>Direct child by name (inactive children too).</summary>
        public Transform Find(string name) => Children.Find(child => child.name == name);

        public void SetSiblingIndex(int index)
        {
            List<Transform> siblings = parent is null ? Scene.Roots : parent.Children;
            if (!RemoveFrom(siblings, this))
            {
                return;
            }
            siblings.Insert(Mathf.Clamp(index, 0, siblings.Count), this);
        }

        /// <summary>Enumerates a copy of the children, so the loop body may change the hierarchy.</summary>
        public IEnumerator GetEnumerator() => Children.ToArray().GetEnumerator();

        /// <summary>Puts this transform last under the new parent (last among the scene roots if it is null).</summary>
        internal void Attach(Transform newParent)
        {
            parent = newParent;
            if (newParent is not null)
            {
                newParent.Children.Add(this);
            }
            else if (gameObject.InScene)
            {
                Scene.Roots.Add(this);
            }
        }

        internal void Detach()
        {
            RemoveFrom(parent is null ? Scene.Roots : parent.Children, this);
            parent = null;
        }

        /// <summary>Removes by reference (Equals would treat two destroyed objects as equal).</summary>
        private static bool RemoveFrom(List<Transform> list, Transform item)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (ReferenceEquals(list[i], item))
                {
                    list.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }
    }
}
