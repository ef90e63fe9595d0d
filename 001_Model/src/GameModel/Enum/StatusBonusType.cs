	/// <summary>
	/// Same-named SubStatusType members carry other numbers: HP is 0 here, 13 there.
	/// </summary>
	public enum StatusBonusType 
	{
		HP,
		AP,
		ATK,
		DEF,
		MATK,
		MDEF,
		HIT,
		FREE,
		LUK,
	}
