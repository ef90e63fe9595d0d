/*
 * Protobuf ICommand describing a timed gauge: an owner id, a DateTime start, a TimeSpan span and a
 * UnitTimeGaugeType under tags 1 to 4.
 */
using System;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class StartUnitGaugeCommand : ICommand
    {
        [ProtoMember(1)]
        public int OwnerId { get; private set; }

        [ProtoMember(2)]
        public DateTime StartTime { get; private set; }

        [ProtoMember(3)]
        public TimeSpan Span { get; private set; }

        [ProtoMember(4)]
        public UnitTimeGaugeType GaugeType { get; private set; }

        public StartUnitGaugeCommand() { }

        /// <summary>
        /// The constructor stores all four values as given. Span is a duration, not an end time.
        /// </summary>
        public StartUnitGaugeCommand(int ownerId, DateTime startTime, TimeSpan span, UnitTimeGaugeType gaugeType)
        {
            OwnerId = ownerId;
            StartTime = startTime;
            Span = span;
            GaugeType = gaugeType;
        }
    }
}
