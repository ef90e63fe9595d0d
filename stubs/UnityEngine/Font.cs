// Stand-in for Unity (UnityEngine): Font, a font (a blank placeholder).
namespace UnityEngine
{
    public sealed class Font : Object
    {
    }
}
