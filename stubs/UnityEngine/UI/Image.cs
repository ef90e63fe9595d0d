// Stand-in for Unity (UnityEngine.UI): Image, a UI picture; stores its sprite.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        [SerializeField]
        private Sprite m_sprite;

        public Sprite sprite { get => m_sprite; set => m_sprite = value; }
    }
}
