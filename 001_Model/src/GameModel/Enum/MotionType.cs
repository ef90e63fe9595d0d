	/// <summary>
	/// Two motions, SLEEP = 0 and ATTACK = 1, so SLEEP is default.
	/// </summary>
	public enum MotionType
	{
		SLEEP,
		ATTACK,
	}
