/*
 * Pairs a DetailNoteType with a DetailNote as protobuf fields 1 and 2.
 */
using System;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class DetailNoteCommand : ICommand
    {
        [ProtoMember(1)]
        public DetailNoteType Type { get; private set; }
        [ProtoMember(2)]
        public DetailNote Note { get; private set; }

        public DetailNoteCommand() { }

        /// <summary>
        /// Both values are stored as given; the note reference is kept, not copied.
        /// </summary>
        public DetailNoteCommand(DetailNoteType type, DetailNote note)
        {
            Type = type;
            Note = note;
        }
    }
}
