/*
 * Protobuf message that carries a long item id, a count and a price, each set once by the
 * three-argument constructor.
 */
using ProtoBuf;

namespace Client {
	[ProtoContract]
	public class RegisterUserShopItemCommand  : ICommand {
		/// <summary>
		/// Tags 1 to 3 fix the wire layout of Id, Count and Price, so renumbering them breaks
		/// exchange with peers.
		/// </summary>
		[ProtoMember(1)]
		public long Id{
			get;
			private set;
		}

		[ProtoMember(2)]
		public int Count {
			get;
			private set;
		}

		[ProtoMember(3)]
		public int Price {
			get;
			private set;
		}

		/// <summary>
		/// protobuf-net builds through this constructor and then fills the private setters.
		/// </summary>
		public RegisterUserShopItemCommand() {
		}

		public RegisterUserShopItemCommand(long itemId, int count, int price) {
			Id = itemId;
			Count = count;
			Price = price;
		}
	}
}
