/*
 * Wraps one QuestStatusView as protobuf field 1, named Details; the reference is kept as passed.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenQuestStatusCommand : ICommand
    {
        [ProtoMember(1)]
        public QuestStatusView Details { get; private set; }

        public OpenQuestStatusCommand() { }

        public OpenQuestStatusCommand(QuestStatusView details)
        {
            Details = details;
        }
    }
}
