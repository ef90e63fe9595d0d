/*
 * Carries a level, item type ids and PlayerClassType values as protobuf fields 1 to 3.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class OpenChangeClassCommand : ICommand
    {
        [ProtoMember(1)]
        public int NeedLevel { get; private set; }
        [ProtoMember(2)]
        public int[] NeedItemTypes { get; private set; }
        [ProtoMember(3)]
        public PlayerClassType[] UpperClasses { get; private set; }

        public OpenChangeClassCommand() { }

        /// <summary>
        /// ToArray copies both lists into new arrays, so later list changes do not affect the
        /// command; a null list throws.
        /// </summary>
        public OpenChangeClassCommand(int needLevel, List<int> needItemTypes, List<PlayerClassType> upperClasses)
        {
            NeedLevel = needLevel;
            NeedItemTypes = needItemTypes.ToArray();
            UpperClasses = upperClasses.ToArray();
        }
    }
}
