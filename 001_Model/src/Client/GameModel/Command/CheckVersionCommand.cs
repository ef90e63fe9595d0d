/*
 * Protobuf ICommand carrying one integer version, which is assigned through its public setter.
 */
using System;

using ProtoBuf;

namespace Client
{
    [ProtoContract]
    public class CheckVersionCommand : ICommand
    {
        [ProtoMember(1)]
        public int Version { get; set; }
        public CheckVersionCommand(){}
    }
}
