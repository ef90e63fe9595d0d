/*
 * Wraps one LobbyView as protobuf field 1, keeping the reference passed to the constructor.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class StartLobbyCommand : ICommand
    {
        [ProtoMember(1)]
        public LobbyView View { get; private set; }

        public StartLobbyCommand() { }

        public StartLobbyCommand(LobbyView view)
        {
            View = view;
        }
    }

}
