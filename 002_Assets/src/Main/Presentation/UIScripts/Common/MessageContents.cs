/*
 * Puts a given message string into the serialized Text component on this object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class MessageContents : MonoBehaviour
    {
        [SerializeField]
        private Text messageText;

        public void UpdateMessage(string message)
        {
            this.messageText.text = message;
        }
    }
}  // namespace NewUI
