	/// <summary>
	/// NONE = 0 is the default, with WOOD_0 to WOOD_3 as 1 to 4.
	/// </summary>
	public enum FieldObjectType {
		NONE,
		WOOD_0,
		WOOD_1,
		WOOD_2,
		WOOD_3,
	}
