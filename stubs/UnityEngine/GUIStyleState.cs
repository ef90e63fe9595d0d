// Stand-in for Unity (UnityEngine): GUIStyleState, one state of a GUIStyle (stored only).
namespace UnityEngine
{
    public sealed class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }
}
