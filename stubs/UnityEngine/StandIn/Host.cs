// Stand-in for Unity (UnityEngine): Host, the public API that runs the frame loop, feeds input and reads the screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// Drives the stand-in engine. The game's start creates its root objects, then calls Run; tests call Step,
    /// Press, Type and read Screen instead. Everything here runs on the caller's thread (the game's main thread).
    /// </summary>
    public static class Host
    {
        private static string s_lastScreen;

        /// <summary>A "click x y" line holds the mouse button for one frame only.</summary>
        private static bool s_releaseMouse;

        /// <summary>Unity draws rich-text tags (&lt;color=...&gt;, &lt;b&gt;, &lt;size=...&gt;) as styles, not as text.</summary>
        private static readonly System.Text.RegularExpressions.Regex s_richText =
            new System.Text.RegularExpressions.Regex("</?(color|b|i|size)(=[^>]*)?>");

        /// <summary>Where Resources.Load reads "&lt;path&gt;.prefab" files. Default: "Resources" beside the program if
        /// there is one, else the first "002_Assets/Resources" found walking up from it. Setting it forgets the
        /// loaded prefabs.</summary>
        public static string ResourcesRoot { get => ResourceStore.Root; set => ResourceStore.Root = value; }

        /// <summary>The visible screen as text, depth-first over the active objects under the "RootCanvas" object
        /// (all scene roots if there is none): each enabled Text that is not empty on its own line, with "> " before
        /// it if it is drawn yellow (how the game shows the selected entry), each InputField as [text] (a password
        /// as *s), with a '_' after the text of the focused one.</summary>
        public static string Screen
        {
            get
            {
                List<string> lines = new List<string>();
                GameObject canvas = Scene.Find("RootCanvas");
                Describe(canvas is not null ? new[] { canvas.transform } : Scene.Roots.ToArray(), lines);
                return string.Join("\n", lines);
            }
        }

        /// <summary>Destroys every scene object (OnDestroy runs) and clears coroutines, pending Starts, input,
        /// focus, the PlayerPrefs read from their file, the last printed screen, the loaded prefabs; Time goes back
        /// to 0.</summary>
        public static void Reset()
        {
            Scene.Clear();
            Coroutines.Clear();
            Input.Clear();
            InputField.Focused = null;
            PlayerPrefs.Clear();
            ResourceStore.Clear();
            Time.Reset();
            s_lastScreen = null;
        }

        /// <summary>The key is down during the next stepped frame and up in the frame after.</summary>
        public static void Press(KeyCode key) => Input.Press(key);

        /// <summary>The key is down from the next frame on, until Release.</summary>
        public static void Hold(KeyCode key) => Input.Hold(key);

        public static void Release(KeyCode key) => Input.Release(key);

        /// <summary>Sets Input.mousePosition and mouse buttons 0 (left) and 1 (right) until changed.</summary>
        public static void Mouse(Vector3 position, bool left = false, bool right = false) =>
            Input.SetMouse(position, left, right);

        /// <summary>At once: the focused InputField loses focus, gets the text, and its onEndEdit runs with it
        /// (as pressing Enter in it would). With no focused field (or an inactive one) a warning goes to
        /// stderr.</summary>
        public static void Type(string text)
        {
            InputField field = InputField.Focused;
            if (!Object.IsAlive(field) || !field.gameObject.ActiveInHierarchy)
            {
                Console.Error.WriteLine("[Host] No InputField has focus; dropped: " + text);
                return;
            }
            InputField.Focused = null;
            field.text = text;
            try
            {
                field.onEndEdit.Invoke(text);
            }
            catch (Exception e)
            {
                Messages.Report("onEndEdit of " + field.name, e);
            }
        }

        /// <summary>Runs frames: input edges, pending Start, FixedUpdate, Update, coroutines, deferred destroys,
        /// then time advances by 1/60 s.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Input.BeginFrame();
                Scene.RunFrame();
                Time.Advance();
            }
        }

        /// <summary>Steps a frame at a time (at least one), sleeping about 1 ms of real time between frames, until
        /// the condition holds or timeoutSeconds of real time have passed; returns the condition's last
        /// result.</summary>
        public static bool StepUntil(Func<bool> condition, double timeoutSeconds = 10)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (true)
            {
                Step();
                if (condition())
                {
                    return true;
                }
                if (clock.Elapsed.TotalSeconds >= timeoutSeconds)
                {
                    return false;
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// The interactive loop: about 60 frames a real second, printing Screen to stdout after a "----" line
        /// whenever it changes. Standard input is read on a background thread and handled one line a frame: a
        /// KeyCode name (any case: X, z, UpArrow, Return) presses that key for a frame; "click x y" or "rclick x y"
        /// presses the left or right mouse button for a frame at that screen point (800 x 600, y up); any other line is typed
        /// into the focused InputField; an empty line does nothing. End of input or "quit" ends the loop, and the
        /// scene is then destroyed (OnDestroy runs, as when a Unity player quits).
        /// </summary>
        public static void Run()
        {
            ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
            bool ended = false;
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) is not null && line.Trim() != "quit")
                {
                    lines.Enqueue(line);
                }
                Volatile.Write(ref ended, true);
            });
            reader.IsBackground = true;
            reader.Start();
            Stopwatch clock = Stopwatch.StartNew();
            for (long frame = 1; ; frame++)
            {
                if (s_releaseMouse)
                {
                    Mouse(Input.mousePosition);
                    s_releaseMouse = false;
                }
                else if (lines.TryDequeue(out string line))
                {
                    Command(line.Trim());
                }
                else if (Volatile.Read(ref ended) && lines.IsEmpty)
                {
                    break;
                }
                Step();
                string screen = Screen;
                if (screen != (s_lastScreen ?? ""))
                {
                    Console.Out.WriteLine("----");
                    Console.Out.WriteLine(screen);
                    Console.Out.Flush();
                }
                s_lastScreen = screen;
                int wait = (int)(frame * 1000 / 60 - clock.ElapsedMilliseconds);
                if (wait > 0)
                {
                    Thread.Sleep(wait);
                }
            }
            Scene.Clear();
        }

        private static void Command(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && (words[0] == "click" || words[0] == "rclick")
                && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
            {
                Mouse(new Vector3(x, y), words[0] == "click", words[0] == "rclick");
                s_releaseMouse = true;
                return;
            }
            string key = Array.Find(Enum.GetNames<KeyCode>(),
                name => name.Equals(line, StringComparison.OrdinalIgnoreCase));
            if (key is not null)
            {
                Press(Enum.Parse<KeyCode>(key));
            }
            else if (line.Length > 0)
            {
                Type(line);
            }
        }

        private static void Describe(IEnumerable<Transform> level, List<string> lines)
        {
            foreach (Transform t in level)
            {
                if (!t.gameObject.activeSelf)
                {
                    continue;
                }
                foreach (Component component in t.gameObject.Components)
                {
                    if (component is Text label && label.enabled && label.text.Length > 0)
                    {
                        lines.Add((label.color.Equals(Color.yellow) ? "> " : "") + s_richText.Replace(label.text, ""));
                    }
                    else if (component is InputField field)
                    {
                        bool hidden = field.contentType == InputField.ContentType.Password;
                        string shown = hidden ? new string('*', field.text.Length) : field.text;
                        lines.Add("[" + shown + (ReferenceEquals(InputField.Focused, field) ? "_" : "") + "]");
                    }
                }
                Describe(t.Children, lines);
            }
        }
    }
}
