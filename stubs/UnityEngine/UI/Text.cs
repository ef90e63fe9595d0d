// Stand-in for Unity (UnityEngine.UI): Text, a UI label (what Host.Screen shows).
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        [SerializeField]
        private string m_text = "";

        public string text { get => m_text; set => m_text = value ?? ""; }
    }
}
