/*
 * Protobuf ICommand carrying a title string and a message string under tags 1 and 2, both set by
 * the constructor.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class ShowDialogCommand : ICommand
    {
        [ProtoMember(1)]
        public string Title { get; private set; }
        [ProtoMember(2)]
        public string Message { get; private set; }

        public ShowDialogCommand(){}

        public ShowDialogCommand(string title, string message)
        {
            Title = title;
            Message = message;
        }
    }
}
