/*
 * Has no members, so an instance carries no payload beyond its type.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class GameStartCommand : ICommand
    {
        public GameStartCommand() { }
    }
}
