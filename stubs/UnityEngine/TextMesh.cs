// Stand-in for Unity (UnityEngine): TextMesh, world-space text; stores its text and colour.
namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        [SerializeField]
        private string m_text = "";

        [SerializeField]
        private Color m_color = Color.white;

        public string text { get => m_text; set => m_text = value; }

        public Color color { get => m_color; set => m_color = value; }
    }
}
