/*
 * Declares a protobuf-serializable element subtype that adds no fields of its own.
 */
using System;
using ProtoBuf;

namespace ElementView
{
    [ProtoContract]
    public class Object : Element
    {
        
    }
}
