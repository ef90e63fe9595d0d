// Stand-in for Unity (UnityEngine): Time, a fixed 1/60 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 1f / 60f;

        public static float time => Frame / 60f;

        /// <summary>No scene is ever loaded, so this is the time since start.</summary>
        public static float timeSinceLevelLoad => time;

        /// <summary>The number of frames run so far.</summary>
        internal static int Frame { get; private set; }

        internal static void Advance() => Frame++;

        internal static void Reset() => Frame = 0;
    }
}
