/*
 * Protobuf ICommand carrying one result code, taken from its nested ResultType enum, as tag 1.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class AssociationAccountResultCommand : ICommand
    {
        [ProtoMember(1)]
        public ResultType Result { get; private set; }

        public AssociationAccountResultCommand() {}

        public AssociationAccountResultCommand(ResultType result)
        {
            Result = result;
        }
        /// <summary>
        /// A default-constructed command reports SUCCESS, because SUCCESS is the member with value
        /// 0.
        /// </summary>
        public enum ResultType
        {
            SUCCESS,
            ID_ALREADY_USED,
            LENGTH_ERROR,
            ALREADY_ASSOCIATION,
        }
    }
}
