// Stand-in for Unity (UnityEngine): Object, the base of every engine object, with Unity's "fake null".
using System;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Object
    {
        private string m_name = "";

        public string name { get => GetName(); set => SetName(value); }

        internal bool IsDestroyed { get; private set; }

        internal virtual string GetName() => m_name;

        internal virtual void SetName(string value) => m_name = value;

        internal void MarkDestroyed() => IsDestroyed = true;

        /// <summary>True for a real, not destroyed object (what Unity's overloaded == tests).</summary>
        internal static bool IsAlive(Object obj) => obj is not null && !obj.IsDestroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = IsAlive(a);
            bool aliveB = IsAlive(b);
            if (!aliveA || !aliveB)
            {
                return aliveA == aliveB;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>As ==: a destroyed object equals null.</summary>
        public override bool Equals(object other) => (other is null || other is Object) && this == (Object)other;

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj) => Scene.DestroyLater(obj);

        /// <summary>Destroys the object (a GameObject with its subtree, or one component) at once.</summary>
        public static void DestroyImmediate(Object obj) => Scene.DestroyNow(obj);

        public static Object Instantiate(Object original)
        {
            if (!IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return original is GameObject source ? Cloner.Clone(source)
                : throw new NotSupportedException("Instantiate of " + original.GetType().Name + " is not supported");
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
    }
}
