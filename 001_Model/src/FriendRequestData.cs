/*
 * Carries a friend request's name and character id, serialized with protobuf-net as fields 1 and
 * 2.
 */
using ProtoBuf;

[ProtoContract]
public class FriendRequestData
{	
	[ProtoMember(1)]
	public string Name { get; private set; }
	
	[ProtoMember(2)]
	public long CharaId { get; private set; }
	
	/// <summary>
	/// Empty constructor lets protobuf-net create the object before filling the private setters.
	/// </summary>
	public FriendRequestData()
	{}
	
	public FriendRequestData(string name, long charaId)
	{ 
		Name = name;
		CharaId = charaId;
	}
}
