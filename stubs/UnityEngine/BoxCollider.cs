// Stand-in for Unity (UnityEngine): BoxCollider, a Collider the code looks up by type.
namespace UnityEngine
{
    public sealed class BoxCollider : Collider
    {
    }
}
