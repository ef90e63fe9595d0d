// Stand-in for Unity (UnityEngine.UI): Graphic, the base of Text and Image; stores its colour.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField]
        private Color m_color = Color.white;

        public Color color { get => m_color; set => m_color = value; }
    }
}
