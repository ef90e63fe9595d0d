// Stand-in for Unity (UnityEngine): Application, the running player's few settings.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The parent folder of Host.ResourcesRoot (code reads dataPath + "/Resources/...").</summary>
        public static string dataPath => ResourceStore.DataPath;

        public static bool isPlaying => true;

        public static int targetFrameRate { get; set; } = -1;

        public static string productName => "PocketBookOnline";
    }
}
