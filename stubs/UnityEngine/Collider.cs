// Stand-in for Unity (UnityEngine): Collider; there is no physics, so its box is empty.
namespace UnityEngine
{
    public class Collider : Component
    {
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
}
