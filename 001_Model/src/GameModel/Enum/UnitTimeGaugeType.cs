	/// <summary>
	/// Four gauge kinds, WAIT_TURN = 0 through TelePo = 3; WAIT_TURN is default.
	/// </summary>
	public enum UnitTimeGaugeType {
		WAIT_TURN,
		ARIA_ABILITY,
		REST,
		TelePo,
	}
