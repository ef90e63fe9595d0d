	/// <summary>
	/// Three layers, GROUND, GROUND_UPPER and FRONT, implicitly numbered 0, 1 and 2.
	/// </summary>
	public enum FieldLayer {
		GROUND,
		GROUND_UPPER,
		FRONT,
	}
