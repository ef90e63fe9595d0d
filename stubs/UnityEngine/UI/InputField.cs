// Stand-in for Unity (UnityEngine.UI): InputField, a text box; the host types into the one that has focus.
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>Unity's Selectable base is folded in (Select() is the only member of it the code calls).</summary>
    public class InputField : UIBehaviour
    {
        public enum ContentType
        {
            Standard,
            IntegerNumber,
            Alphanumeric,
            Password,
        }

        public class SubmitEvent : UnityEvent<string>
        {
        }

        [SerializeField]
        private string m_text = "";

        [SerializeField]
        private ContentType m_contentType;

        /// <summary>The field that has focus (the host's Type writes into it), or null.</summary>
        internal static InputField Focused { get; set; }

        public string text { get => m_text; set => m_text = value ?? ""; }

        public ContentType contentType { get => m_contentType; set => m_contentType = value; }

        [SerializeField]
        private SubmitEvent m_onEndEdit = new SubmitEvent();

        public SubmitEvent onEndEdit => m_onEndEdit;

        public void ActivateInputField() => Focused = this;

        public void DeactivateInputField()
        {
            if (ReferenceEquals(Focused, this))
            {
                Focused = null;
            }
        }

        public void Select() => Focused = this;
    }
}
