	/// <summary>
	/// Six outcomes numbered by position; DAMAGE_MAGIC is 4 and Miss is 5.
	/// </summary>
	public enum DamageType
	{
		DAMAGE_PHYS,
		HEAL_HP,
		POISON,
		BURN,
		DAMAGE_MAGIC,
		Miss,
	}
