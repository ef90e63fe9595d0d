/*
 * Protobuf ICommand carrying one text string as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class MessageCommand : ICommand
    {
        [ProtoMember(1)]
        public string Text { get; private set; }

        public MessageCommand() { }

        public MessageCommand(string text)
        {
            Text = text;
        }
    }
}
