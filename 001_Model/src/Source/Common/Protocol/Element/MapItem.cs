/*
 * Serializes a map item element with protobuf, carrying only its integer type id.
 */
using ProtoBuf;

namespace ElementView
{
    [ProtoContract]
    public class MapItem : Element
    {
        [ProtoMember(1)]
        public int TypeId
        {
            get;
            set;
        }
    }
}
