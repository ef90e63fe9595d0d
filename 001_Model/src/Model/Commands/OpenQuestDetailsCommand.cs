/*
 * Wraps one QuestDetailsView as protobuf field 1; the constructor keeps the reference passed in,
 * without copying.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenQuestDetailsCommand : ICommand
    {
        [ProtoMember(1)]
        public QuestDetailsView Details { get; private set; }

        public OpenQuestDetailsCommand() { }

        public OpenQuestDetailsCommand(QuestDetailsView details)
        {
            Details = details;
        }
    }
}
