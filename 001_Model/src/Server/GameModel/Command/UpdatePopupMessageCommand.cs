/*
 * Protobuf ICommand pairing an integer element id with a text string under tags 1 and 2, both set
 * by the constructor.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class UpdatePopupMessageCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }

        [ProtoMember(2)]
        public string Text { get; private set; }

        public UpdatePopupMessageCommand() { }

        public UpdatePopupMessageCommand(int elemId, string text)
        {
            ElementId = elemId;
            Text = text;
        }
    }
}
