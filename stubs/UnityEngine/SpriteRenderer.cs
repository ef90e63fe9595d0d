// Stand-in for Unity (UnityEngine): SpriteRenderer; stores its sprite and colour.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField]
        private Sprite m_sprite;

        [SerializeField]
        private Color m_color = Color.white;

        public Sprite sprite { get => m_sprite; set => m_sprite = value; }

        public Color color { get => m_color; set => m_color = value; }
    }
}
