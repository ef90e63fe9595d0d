	/// <summary>
	/// Two sides, PLAYER = 0 and ENEMY = 1, so PLAYER is default.
	/// </summary>
	public enum BattleTeamType 
	{
		PLAYER,
		ENEMY,
	}
