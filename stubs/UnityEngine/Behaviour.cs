// Stand-in for Unity (UnityEngine): Behaviour, a component that can be enabled or disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField]
        private bool m_enabled = true;

        public bool enabled { get => m_enabled; set => m_enabled = value; }
    }
}
