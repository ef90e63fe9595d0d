	/// <summary>
	/// Single member POWER, which is 0 and so also the default.
	/// </summary>
	public enum DisplayNameType
	{
		POWER,
	}
