/*
 * Protobuf message with one string under tag 1, set through the constructor.
 */
using ProtoBuf;

namespace Client {
	[ProtoContract]
	public class TweetCommand  : ICommand {
		[ProtoMember(1)]
		public string Message {
			get;
			private set;
		}

		/// <summary>
		/// Message stays null until deserialization fills it.
		/// </summary>
		public TweetCommand() {

		}

		public TweetCommand(string message) {
			Message = message;
		}
	}
}
