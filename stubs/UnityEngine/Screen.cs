// Stand-in for Unity (UnityEngine): Screen, an 800 x 600 window that only stores what is set.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 800;

        public static int height { get; private set; } = 600;

        public static bool fullScreen { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}
