// Stand-in for Unity (UnityEngine): Input, the keyboard and mouse as the host feeds them, with per-frame edges.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum IMECompositionMode
    {
        Auto,
        On,
        Off,
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        private static readonly List<KeyCode> s_presses = new List<KeyCode>();
        private static readonly bool[] s_mouseButtons = new bool[2];
        private static HashSet<KeyCode> s_now = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_before = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        public static IMECompositionMode imeCompositionMode => IMECompositionMode.Auto;

        public static bool GetKey(KeyCode key) => s_now.Contains(key);

        public static bool GetKeyDown(KeyCode key) => s_now.Contains(key) && !s_before.Contains(key);

        public static bool GetKeyUp(KeyCode key) => !s_now.Contains(key) && s_before.Contains(key);

        public static bool GetMouseButton(int button) => button >= 0 && button < 2 && s_mouseButtons[button];

        /// <summary>Start of a frame: the keys down now are the held ones plus the pressed ones. A key pressed again
        /// while still down from its last press waits a frame, so that every press gives a GetKeyDown.</summary>
        internal static void BeginFrame()
        {
            HashSet<KeyCode> swap = s_before;
            s_before = s_now;
            s_now = swap;
            s_now.Clear();
            s_now.UnionWith(s_held);
            for (int i = 0; i < s_presses.Count; i++)
            {
                KeyCode key = s_presses[i];
                if (!s_held.Contains(key) && (s_now.Contains(key) || s_before.Contains(key)))
                {
                    continue;
                }
                s_now.Add(key);
                s_presses.RemoveAt(i--);
            }
        }

        internal static void Press(KeyCode key) => s_presses.Add(key);

        internal static void Hold(KeyCode key) => s_held.Add(key);

        internal static void Release(KeyCode key) => s_held.Remove(key);

        internal static void SetMouse(Vector3 position, bool left, bool right)
        {
            mousePosition = position;
            s_mouseButtons[0] = left;
            s_mouseButtons[1] = right;
        }

        internal static void Clear()
        {
            s_held.Clear();
            s_presses.Clear();
            s_now.Clear();
            s_before.Clear();
            SetMouse(Vector3.zero, false, false);
        }
    }
}
