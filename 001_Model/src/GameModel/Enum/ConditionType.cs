	public enum ConditionType
	{
		POISON,
		BURN,
		DARK,
		STUN,
		ENCHANT_POISON,
		REGENE,
	}
