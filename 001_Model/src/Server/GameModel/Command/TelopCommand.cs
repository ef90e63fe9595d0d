/*
 * Protobuf ICommand carrying one text string as tag 1, set by the constructor.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class TelopCommand : ICommand
    {
        [ProtoMember(1)]
        public string Text { get; private set; }

        public TelopCommand() { }

        public TelopCommand(string text)
        {
            Text = text;
        }
    }
}
