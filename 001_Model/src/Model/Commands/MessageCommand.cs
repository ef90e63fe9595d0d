/*
 * Carries an element id, a name, a text and a GameLogType as protobuf fields 1 to 4.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class MessageCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }
        [ProtoMember(2)]
        public string Name { get; private set; }
        [ProtoMember(3)]
        public string Text { get; private set; }
        [ProtoMember(4)]
        public GameLogType LogType { get; private set; }

        public MessageCommand() { /* 何もしない */ }

        /// <summary>
        /// The short form chains to the full constructor with element id -1 and an empty name, so
        /// ("hi", t) gives ElementId -1, Name "", Text "hi".
        /// </summary>
        public MessageCommand(string text, GameLogType logType)
            : this(-1, "", text, logType) { }

        public MessageCommand(int elementId, string name, string text, GameLogType logType)
        {
            ElementId = elementId;
            Name = name;
            Text = text;
            LogType = logType;
        }
    }
}
