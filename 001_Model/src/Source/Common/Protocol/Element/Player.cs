/*
 * Serializes a player element with protobuf: character id, player class, sex, hair style and
 * colour, face and head equipment, as fields 1 to 8.
 */
using ProtoBuf;

namespace ElementView
{
    /// <summary>
    /// The ProtoMember numbers, not property names or order, define the encoded layout, so changing
    /// one stops previously encoded players from reading back into the same properties.
    /// </summary>
    [ProtoContract]
    public class Player : Element
    {
        //キャラクターID
        [ProtoMember(1)]
        public long CharaId
        {
            get;
            set;
        }

        //プレイヤー種別
        [ProtoMember(2)]
        public PlayerClassType PlayerClassType
        {
            get;
            set;
        }
        
        //性別
        [ProtoMember(3)]
        public int Sex
        {
            get;
            set;
        }

        //髪型
        [ProtoMember(4)]
        public int HairNumber
        {
            get;
            set;
        }

        //髪色
        [ProtoMember(5)]
        public int HairColor
        {
            get;
            set;
        }

        //顔番号
        [ProtoMember(6)]
        public int FaceNumber
        {
            get;
            set;
        }

        //頭部装備ID
        [ProtoMember(7)]
        public int HeadEquipId
        {
            get;
            set;
        }

        //デコ飾り装備ID
        [ProtoMember(8)]
        public int DecoHeadEquipId
        {
            get;
            set;
        }
    }
}
