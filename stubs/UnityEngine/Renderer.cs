// Stand-in for Unity (UnityEngine): Renderer; stores its settings, draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField]
        private bool m_enabled = true;

        [SerializeField]
        private int m_sortingOrder;

        public bool enabled { get => m_enabled; set => m_enabled = value; }

        public int sortingOrder { get => m_sortingOrder; set => m_sortingOrder = value; }

        /// <summary>Nothing has a size here: an empty box at the object's position.</summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
}
