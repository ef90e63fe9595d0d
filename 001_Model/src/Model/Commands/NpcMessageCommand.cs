/*
 * Carries a title, a message and a has-next flag as protobuf fields 1 to 3.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class NpcMessageCommand : ICommand
    {
        [ProtoMember(1)]
        public string Title { get; private set; }
        [ProtoMember(2)]
        public string Message { get; private set; }
        [ProtoMember(3)]
        public bool HasNext { get; private set; }

        public NpcMessageCommand() { }

        /// <summary>
        /// The strings are stored as given, null included; hasNext must be passed here, unlike the
        /// defaulted flags in some other commands.
        /// </summary>
        public NpcMessageCommand(string title, string message, bool hasNext)
        {
            Title = title;
            Message = message;
            HasNext = hasNext;
        }
    }
}
