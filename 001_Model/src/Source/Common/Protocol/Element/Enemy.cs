/*
 * Serializes an enemy element with protobuf, storing its enemy class type as field 1.
 */
using ProtoBuf;

namespace ElementView
{
    [ProtoContract]
    public class Enemy : Element
    {
        //敵種別
        [ProtoMember(1)]
        public EnemyClassType EnemyClassType
        {
            get;
            set;
        }
    }
}
