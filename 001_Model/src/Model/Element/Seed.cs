/*
 * Extends Element with a seed id and a SeedStatusType as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace ElementView
{
    [ProtoContract]
    public class Seed : Element
    {
        [ProtoMember(1)]
        public int SeedId { get; set; }
        [ProtoMember(2)]
        public SeedStatusType StatusType { get; set; }
    }
}
