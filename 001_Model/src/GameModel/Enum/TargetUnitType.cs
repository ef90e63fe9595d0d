	/// <summary>
	/// Ten target scopes numbered 0 to 9; ALL = 0 is the default.
	/// </summary>
	public enum TargetUnitType {
		ALL,
		SELF,
		PLAYER,
		OTHER_PLAYER,
		ENEMY,

		ALL_TARGET,
		TEAM,
		SELECT,
		ONLY_SELECT,
		SELECT_OTHER,
	}
