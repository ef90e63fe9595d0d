// Stand-in for Unity (UnityEngine): Bounds, an axis-aligned box from its centre and size.
namespace UnityEngine
{
    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 center { get; private set; }

        public Vector3 size { get; private set; }

        /// <summary>Grows the box to hold the other one too.</summary>
        public void Encapsulate(Bounds other)
        {
            Vector3 min = Corner(center - size * 0.5f, other.center - other.size * 0.5f, true);
            Vector3 max = Corner(center + size * 0.5f, other.center + other.size * 0.5f, false);
            center = (min + max) * 0.5f;
            size = max - min;
        }

        private static Vector3 Corner(Vector3 a, Vector3 b, bool min)
        {
            return min
                ? new Vector3(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Min(a.z, b.z))
                : new Vector3(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y), Mathf.Max(a.z, b.z));
        }
    }
}
