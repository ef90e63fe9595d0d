using System;
using ProtoBuf;
using Common.Structs;

namespace ElementView
{
    [ProtoContract]
    public class Object : Element
    {
        
    }
}
