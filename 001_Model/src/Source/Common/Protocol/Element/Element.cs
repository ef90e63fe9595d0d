/*
 * Shared base of every field element sent over protobuf-net, holding id, name, position and facing
 * under tags 1 to 4. The ProtoInclude tags 10 to 15 record the subclass, so a serialized Element
 * comes back as a Player, Enemy, Npc, MapItem, Object or Seed. These tags must stay distinct from
 * the member tags and must not change once data exists.
 */
using ProtoBuf;

namespace ElementView
{
    /// <summary>
    /// フィールドに置かれる要素の共通部分.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(10, typeof(Player))]
    [ProtoInclude(11, typeof(Enemy))]
    [ProtoInclude(12, typeof(Npc))]
    [ProtoInclude(13, typeof(MapItem))]
    [ProtoInclude(14, typeof(Object))]
    [ProtoInclude(15, typeof(Seed))]
    public abstract class Element
    {
        /// <summary>要素ID.</summary>
        [ProtoMember(1)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>名前.</summary>
        [ProtoMember(2)]
        public string Name
        {
            get;
            set;
        }

        /// <summary>フィールド上の位置.</summary>
        [ProtoMember(3)]
        public int Position
        {
            get;
            set;
        }

        /// <summary>向き.</summary>
        [ProtoMember(4)]
        public Direction Direction
        {
            get;
            set;
        }
    }
}
