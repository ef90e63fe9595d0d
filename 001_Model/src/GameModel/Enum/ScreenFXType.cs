	/// <summary>
	/// NONE = 0 is the default, then RAIN, SNOW, FIRE and SAKURA as 1 to 4.
	/// </summary>
	public enum ScreenFXType
	{
		NONE,
		RAIN,
		SNOW,
		FIRE,
		SAKURA,
	}
