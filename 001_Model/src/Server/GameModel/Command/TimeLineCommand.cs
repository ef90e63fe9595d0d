/*
 * Protobuf ICommand carrying an owner name and an array of Tweet values under tags 1 and 2. The
 * constructor keeps the caller's array without copying it.
 */
using ProtoBuf;

namespace Server
{
    [ProtoContract]
    public class TimeLineCommand : ICommand
    {
        [ProtoMember(1)]
        public string OwnerName { get; private set; }

        [ProtoMember(2)]
        public Tweet[] Tweets { get; private set; }

        public TimeLineCommand() { }

        public TimeLineCommand(string ownerName, Tweet[] tweets)
        {
            OwnerName = ownerName;
            Tweets = tweets;
        }
    }
}
