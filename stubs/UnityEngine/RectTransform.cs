// Stand-in for Unity (UnityEngine): RectTransform, the transform of every GameObject here (UI sizes are stored only).
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        [SerializeField]
        private Vector2 m_sizeDelta;

        [SerializeField]
        private Vector2 m_anchoredPosition;

        internal RectTransform()
        {
        }

        public Vector2 sizeDelta { get => m_sizeDelta; set => m_sizeDelta = value; }

        public Vector2 anchoredPosition { get => m_anchoredPosition; set => m_anchoredPosition = value; }

        /// <summary>The rectangle of sizeDelta centred on the pivot.</summary>
        public Rect rect => new Rect(-m_sizeDelta.x / 2f, -m_sizeDelta.y / 2f, m_sizeDelta.x, m_sizeDelta.y);
    }
}
