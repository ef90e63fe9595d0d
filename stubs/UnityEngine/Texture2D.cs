// Stand-in for Unity (UnityEngine): Texture2D, a blank image asset.
namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
    }
}
