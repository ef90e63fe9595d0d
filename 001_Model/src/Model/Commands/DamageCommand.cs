/*
 * Carries an element id, a value, a damage type and a critical flag as protobuf fields 1 to 4.
 */
using System;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class DamageCommand : ICommand
    {
        [ProtoMember(1)]
        public int ElementId { get; private set; }
        [ProtoMember(2)]
        public int Value { get; private set; }
        [ProtoMember(3)]
        public DamageType Type { get; private set; }
        [ProtoMember(4)]
        public bool IsCritical { get; private set; }

        public DamageCommand() { }

        /// <summary>
        /// isCritical defaults to false, so (5, 120, type) gives element 5, value 120, not
        /// critical; the value is stored without sign or range checks.
        /// </summary>
        public DamageCommand(int elemId, int value, DamageType type, bool isCritical = false)
        {
            ElementId = elemId;
            Value = value;
            Type = type;
            IsCritical = isCritical;
        }
    }
}
