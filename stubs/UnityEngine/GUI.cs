// Stand-in for Unity (UnityEngine): GUI, the immediate-mode GUI's tint (stored only; there is no OnGUI).
namespace UnityEngine
{
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
    }
}
