	/// <summary>
	/// Quest ranks with explicit values zero to five, so numeric comparison orders E below S.
	/// </summary>
	public enum QuestRank 
	{
		E  = 0,
		D  = 1,
		C  = 2,
		B  = 3,
		A  = 4,
		S  = 5,
	}
