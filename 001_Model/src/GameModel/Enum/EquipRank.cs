	/// <summary>
	/// Ranks step by five from E = 5 to S = 30; NONE = 0 is default.
	/// </summary>
	public enum EquipRank 
	{
		NONE = 0,
		E  = 5,
		D  = 10,
		C  = 15,
		B  = 20,
		A  = 25,
		S  = 30,
	}
