/*
 * Protobuf message carrying a single long id under tag 1, fixed at construction.
 */
using ProtoBuf;

namespace Client {
	[ProtoContract]
	public class UserShopItemCancelCommand  : ICommand {
		[ProtoMember(1)]
		public long Id {
			get;
			private set;
		}

		public UserShopItemCancelCommand() {

		}

		public UserShopItemCancelCommand(long id) {
			Id = id;
		}
	}
}
