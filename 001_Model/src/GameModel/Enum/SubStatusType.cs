	/// <summary>
	/// ATK = 0 through AP = 14 in order, NONE being 12, and STATUS_BONUS_POINT jumps to 1000.
	/// </summary>
	public enum SubStatusType 
	{
		ATK,
		DEF,
		MATK,
		MDEF,
		SPD,
		LUK,
		HIT,
		FREE,
		TURN_SPEED,
		POISON,
		QUEST_POINT,
		FIGHT_BOOST,
		NONE,
		HP,
		AP,

		//----ステータス割り振り用
		STATUS_BONUS_POINT=1000,

	}
