/*
 * Protobuf message holding one long item id under tag 1, filled by its constructor.
 */
using ProtoBuf;

namespace Client {
	[ProtoContract]
	public class StartCombineCommand : ICommand {
		[ProtoMember(1)]
		public long ItemId {
			get;
			private set;
		}

		/// <summary>
		/// Leaves ItemId at 0 until deserialization sets it.
		/// </summary>
		public StartCombineCommand() {
		}

		public StartCombineCommand(long itemId) {
			ItemId = itemId;
		}
	}
}
