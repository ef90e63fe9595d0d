	/// <summary>
	/// Seven tracked values, LEVEL = 0 through AMMO = 6, by declaration order.
	/// </summary>
	public enum StatusType 
	{
		LEVEL,
		HP,
		AP,
		EXP,
		MONEY,
		SP,
		AMMO,
	}
