	/// <summary>
	/// Class ids grouped by tens; no member is 0, so default(PlayerClassType) matches no name.
	/// </summary>
	public enum PlayerClassType
	{
		FIGHTER = 1,
		RANGER = 2,
		MONK = 3,
		MAGICIAN = 4,
		CLERIC = 5,
		ENCHANTER = 6,
		KNIGHT = 10,
		MAGIC_KNIGHT = 11,
		SORCERER = 20,
		SUMMONER = 21,
		PRIEST = 30,
		BARD = 31,
		ASSASSIN = 40,
		HUNTER = 41,
		MERCHANT = 100,
		BlackSmith = 101,
	}
