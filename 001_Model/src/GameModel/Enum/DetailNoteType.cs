	/// <summary>
	/// Four categories, ABILITY through ENEMY, implicitly numbered 0 to 3.
	/// </summary>
	public enum DetailNoteType
	{
		ABILITY,
		ITEM,
		PLAYER_CLASS,
		ENEMY,
	}
