/*
 * Reports a success flag and a message string as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class CombineResultCommand : ICommand
    {
        [ProtoMember(1)]
        public bool IsSuccess { get; private set; }
        [ProtoMember(2)]
        public string Message { get; private set; }

        public CombineResultCommand() { }

        /// <summary>
        /// The message is stored as given, null included, whatever the success flag is.
        /// </summary>
        public CombineResultCommand(bool isSuccess, string message)
        {
            IsSuccess = isSuccess;
            Message = message;
        }
    }
}
