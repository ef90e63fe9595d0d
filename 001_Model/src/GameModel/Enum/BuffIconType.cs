	/// <summary>
	/// Names the buff and status icons; member order fixes each member's underlying integer,
	/// starting at zero.
	/// </summary>
	public enum BuffIconType
	{
		POISON,
		BURN,
		DARK,
		STUN,
		ENCHANT_POISON,
		REGENE,
	}
