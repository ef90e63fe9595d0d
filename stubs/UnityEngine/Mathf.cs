// Stand-in for Unity (UnityEngine): Mathf, the few float/int helpers the code calls.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);

        /// <summary>
        /// NaN propagates here, unlike Unity's comparison-based float Min and Max.
        /// </summary>
        public static float Min(float a, float b) => Math.Min(a, b);

        public static int Max(int a, int b) => Math.Max(a, b);

        public static float Max(float a, float b) => Math.Max(a, b);

        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;

        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;

        public static int Abs(int value) => Math.Abs(value);

        public static float Abs(float value) => Math.Abs(value);

        /// <summary>Goes 0 → length → 0 as t grows.</summary>
        public static float PingPong(float t, float length)
        {
            float m = t - (float)Math.Floor(t / (length * 2f)) * length * 2f;
            return length - Math.Abs(m - length);
        }
    }
}
