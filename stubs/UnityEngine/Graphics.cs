// Stand-in for Unity (UnityEngine): Graphics; nothing is drawn headless, draw calls are only counted.
namespace UnityEngine
{
    public static class Graphics
    {
        internal static int DrawCount { get; private set; }

        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer,
            Camera camera, int submeshIndex, MaterialPropertyBlock properties) => DrawCount++;
    }
}
