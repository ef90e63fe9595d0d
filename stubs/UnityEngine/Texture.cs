// Stand-in for Unity (UnityEngine): Texture, the base of image assets (no pixels here).
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
