	/// <summary>
	/// Five battle actions numbered 0 to 4 by declaration order.
	/// </summary>
	public enum BattleActionType 
	{
		ATTACK,
		ABILITY,
		ITEM,
		GUARD,
		ESCAPE,
	}
