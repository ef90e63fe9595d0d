/*
 * Carries an array of QuestStatusView as protobuf field 1, keeping the caller's array reference.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenAcceptedQuestListCommand : ICommand
    {
        [ProtoMember(1)]
        public QuestStatusView[] Views { get; private set; }

        public OpenAcceptedQuestListCommand() { }

        public OpenAcceptedQuestListCommand(QuestStatusView[] views)
        {
            Views = views;
        }
    }
}
