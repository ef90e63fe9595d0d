/*
 * Protobuf ICommand carrying one element id with its current HP and maximum HP under tags 1 to 3.
 */
using ProtoBuf;

namespace Server
{
    /// <summary>
    /// モンスターのHPを設定
    /// モンスターの事しか考えていないSetterなのでMaxHPも送信。
    /// </summary>
    [ProtoContract]
    public class SetSimpleHpCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }
        [ProtoMember(2)]
        public int Hp { get; private set; }
        [ProtoMember(3)]
        public int MaxHp { get; private set; }

        public SetSimpleHpCommand(){}

        /// <summary>
        /// The value argument is stored as Hp and max is stored as MaxHp; the constructor never
        /// compares the two.
        /// </summary>
        public SetSimpleHpCommand(int elemId, int value, int max)
        {
            ElementId = elemId;
            Hp = value;
            MaxHp = max;
        }
    }
}
