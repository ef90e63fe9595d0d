// Stand-in for Unity (UnityEngine): Color, an RGBA colour of floats (stored only; nothing is drawn).
namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public static Color white => new Color(1f, 1f, 1f);

        public static Color black => new Color(0f, 0f, 0f);

        public static Color red => new Color(1f, 0f, 0f);

        public static Color green => new Color(0f, 1f, 0f);

        public static Color cyan => new Color(0f, 1f, 1f);

        public static Color gray => new Color(0.5f, 0.5f, 0.5f);

        /// <summary>Unity's yellow is (1, 0.92, 0.016).</summary>
        public static Color yellow => new Color(1f, 0.92156863f, 0.015686275f);
    }
}
