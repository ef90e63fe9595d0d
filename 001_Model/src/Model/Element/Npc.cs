/*
 * Extends Element with one int TypeId, numbered as protobuf field 1.
 */
using ProtoBuf;

namespace ElementView
{
    [ProtoContract]
    public class Npc : Element
    {
        [ProtoMember(1)]
        public int TypeId { get; set; }
    }
}
