/*
 * Protobuf contract with no members, so it serializes to an empty message.
 */
using ProtoBuf;

namespace Client {
	[ProtoContract]
	public class GetStorageCommand  : ICommand {
		public GetStorageCommand() {

		}
	}
}
