	/// <summary>
	/// Three modes, UP, DOWN and LOCK, implicitly numbered 0, 1 and 2.
	/// </summary>
	public enum SkillMode 
	{
		UP,
		DOWN,
		LOCK,
	}
