	/// <summary>
	/// Four unit kinds, PLAYER = 0 to Slime = 3; PLAYER is default.
	/// </summary>
	public enum UnitType {
		PLAYER,
		ENEMY,
		NPC,
		Slime,
	}
