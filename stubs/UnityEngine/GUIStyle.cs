// Stand-in for Unity (UnityEngine): GUIStyle, an immediate-mode GUI style (stored only).
namespace UnityEngine
{
    public sealed class GUIStyle
    {
        public Font font { get; set; }

        public int fontSize { get; set; }

        public GUIStyleState normal { get; set; } = new GUIStyleState();

        public GUIStyleState focused { get; set; } = new GUIStyleState();
    }
}
