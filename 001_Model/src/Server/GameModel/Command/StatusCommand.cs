/*
 * Protobuf ICommand wrapping one UnitStatusView as tag 1. The default constructor leaves it unset.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class StatusCommand : ICommand
    {
        [ProtoMember(1)]
        public UnitStatusView View { get; private set; }

        public StatusCommand()
        {
        }

        public StatusCommand(UnitStatusView view)
        {
            View = view;
        }
    }
}
