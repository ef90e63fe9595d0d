/*
 * Protobuf ICommand wrapping one RegisterCharaData as tag 1. The constructor stores the value it
 * is given unchanged.
 */
using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class RegisterCharaCommand : ICommand
    {
        [ProtoMember(1)]
        public RegisterCharaData Data { get; private set; }

        public RegisterCharaCommand() { }

        public RegisterCharaCommand(RegisterCharaData data)
        {
            Data = data;
        }
    }
}
