	/// <summary>
	/// Distinguishes ATK from MATK; values are implicit, so reordering changes them.
	/// </summary>
	public enum AttackType
	{
		ATK,
		MATK,
	}
