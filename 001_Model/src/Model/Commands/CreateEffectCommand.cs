/*
 * Carries an element id, an effect type and a stop flag as protobuf fields 1 to 3.
 */
using System;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class CreateEffectCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }
        [ProtoMember(2)]
        public EffectType Type { get; private set; }
        [ProtoMember(3)]
        public bool IsStop { get; set; }

        public CreateEffectCommand() { }

        /// <summary>
        /// IsStop is not a constructor parameter; it has a public setter and stays false unless it
        /// is set afterwards.
        /// </summary>
        public CreateEffectCommand(int elemId, EffectType type)
        {
            ElementId = elemId;
            Type = type;
        }
    }
}
