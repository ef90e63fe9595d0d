/*
 * Protobuf ICommand carrying an old index and a new index as tags 1 and 2. The constructor stores
 * both as given, without checking either.
 */
using ProtoBuf;
using Server;

namespace Client
{
    [ProtoContract]
    public class ChangeAbilityIndexCommand : ICommand
    {
        [ProtoMember(1)]
        public int OldIndex { get; private set; }

        [ProtoMember(2)]
        public int NewIndex { get; private set; }

        public ChangeAbilityIndexCommand(){}

        public ChangeAbilityIndexCommand(int oldIndex, int newIndex)
        {
            OldIndex = oldIndex;
            NewIndex = newIndex;
        }
    }
}
