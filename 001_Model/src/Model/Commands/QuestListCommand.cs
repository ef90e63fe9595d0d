/*
 * Carries an array of QuestView as protobuf field 1; the constructor keeps the caller's reference.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class QuestListCommand : ICommand
    {
        [ProtoMember(1)]
        public QuestView[] Views { get; private set; }
        

        public QuestListCommand() { }

        public QuestListCommand(QuestView[] views)
        {
            Views = views;
        }
    }
}
