// Stand-in for Unity (UnityEngine): the scene: its root objects, the frame loop's script list, and destruction.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    internal static class Scene
    {
        private static readonly List<MonoBehaviour> s_ticking = new List<MonoBehaviour>();
        private static readonly List<Object> s_destroyQueue = new List<Object>();
        private static bool s_hasDead;

        internal static List<Transform> Roots { get; } = new List<Transform>();

        /// <summary>True while a frame runs (a coroutine started then waits for the next frame's pass).</summary>
        internal static bool InFrame { get; private set; }

        /// <summary>A component joins the scene: it gets its place in the frame loop, and Awake runs at once if the
        /// object is active (else on its first activation).</summary>
        internal static void Join(Component component)
        {
            Track(component);
            if (component is MonoBehaviour script && component.gameObject.ActiveInHierarchy)
            {
                Awaken(script);
            }
        }

        /// <summary>Scripts with Start, Update or FixedUpdate are run by the frame loop in creation order.</summary>
        private static void Track(Component component)
        {
            if (component is MonoBehaviour script && script.Messages.Ticks)
            {
                s_ticking.Add(script);
            }
        }

        /// <summary>A clone built outside the scene enters it as a root; Awake runs on its active objects.</summary>
        internal static void Adopt(GameObject root)
        {
            Enter(root);
            root.transform.Attach(null);
            Wake(root);
        }

        private static void Enter(GameObject go)
        {
            go.InScene = true;
            go.Components.ForEach(Track);
            go.transform.Children.ForEach(child => Enter(child.gameObject));
        }

        /// <summary>Runs Awake on every not yet awoken script of the object's active subtree, parents first.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.InScene || go.Dying || !go.ActiveInHierarchy)
            {
                return;
            }
            foreach (Component component in go.Components.ToArray())
            {
                if (component is MonoBehaviour script && !script.Awoken && !script.IsDestroyed && go.ActiveInHierarchy)
                {
                    Awaken(script);
                }
            }
            foreach (Transform child in go.transform.Children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        private static void Awaken(MonoBehaviour script)
        {
            script.Awoken = true;
            Messages.Call(script, script.Messages.Awake);
        }

        /// <summary>Depth-first search of the active scene objects.</summary>
        internal static GameObject Find(string name) => Find(Roots.ToArray(), name);

        private static GameObject Find(IEnumerable<Transform> level, string name)
        {
            foreach (Transform t in level)
            {
                GameObject go = t.gameObject;
                GameObject found = !go.activeSelf ? null : go.name == name ? go : Find(t.Children, name);
                if (found is not null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>One frame over the scripts that existed when it began: pending Start, FixedUpdate, Update; then
        /// coroutines and the deferred destroys. Only enabled scripts of active objects run.</summary>
        internal static void RunFrame()
        {
            InFrame = true;
            MonoBehaviour[] scripts = s_ticking.ToArray();
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.Started && IsRunning(script))
                {
                    script.Started = true;
                    Messages.Call(script, script.Messages.Start);
                }
            }
            CallAll(scripts, messages => messages.FixedUpdate);
            CallAll(scripts, messages => messages.Update);
            Coroutines.Run();
            for (int i = 0; i < s_destroyQueue.Count; i++)
            {
                DestroyNow(s_destroyQueue[i]);
            }
            s_destroyQueue.Clear();
            if (s_hasDead)
            {
                s_ticking.RemoveAll(script => script.IsDestroyed);
                s_hasDead = false;
            }
            InFrame = false;
        }

        private static void CallAll(MonoBehaviour[] scripts, Func<Messages, MethodInfo> message)
        {
            foreach (MonoBehaviour script in scripts)
            {
                if (message(script.Messages) is MethodInfo method && script.Started && IsRunning(script))
                {
                    Messages.Call(script, method);
                }
            }
        }

        private static bool IsRunning(MonoBehaviour script)
        {
            return !script.IsDestroyed && script.Awoken && script.enabled && script.gameObject.ActiveInHierarchy;
        }

        internal static void DestroyLater(Object obj)
        {
            if (Object.IsAlive(obj) && !s_destroyQueue.Exists(queued => ReferenceEquals(queued, obj)))
            {
                s_destroyQueue.Add(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj))
            {
                return;
            }
            s_hasDead = true;
            if (obj is GameObject go)
            {
                DestroyTree(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the Transform component is not permitted; destroy the GameObject instead.");
            }
            else if (obj is Component component)
            {
                CallOnDestroy(component);
                component.gameObject.Components.Remove(component);
                component.MarkDestroyed();
            }
            else
            {
                obj.MarkDestroyed();
            }
        }

        /// <summary>OnDestroy for the whole subtree (parents first), then it leaves the hierarchy and dies. A destroy
        /// of a part of it from an OnDestroy does nothing.</summary>
        private static void DestroyTree(GameObject root)
        {
            if (root.Dying)
            {
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            CollectTree(root, tree);
            tree.ForEach(go => go.Dying = true);
            tree.ForEach(go => Array.ForEach(go.Components.ToArray(), CallOnDestroy));
            root.transform.Detach();
            foreach (GameObject go in tree)
            {
                go.Components.ForEach(component => component.MarkDestroyed());
                go.MarkDestroyed();
            }
        }

        private static void CollectTree(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            go.transform.Children.ForEach(child => CollectTree(child.gameObject, tree));
        }

        private static void CallOnDestroy(Component component)
        {
            if (component is MonoBehaviour script && script.Awoken && !script.IsDestroyed)
            {
                Messages.Call(script, script.Messages.OnDestroy);
            }
        }

        /// <summary>Destroys every scene object (OnDestroy runs) and forgets the frame loop's state.</summary>
        internal static void Clear()
        {
            for (int round = 0; round < 100 && Roots.Count > 0; round++)
            {
                Array.ForEach(Roots.ToArray(), root => DestroyNow(root.gameObject));
            }
            Roots.Clear();
            s_ticking.Clear();
            s_destroyQueue.Clear();
            s_hasDead = false;
            InFrame = false;
        }
    }
}
