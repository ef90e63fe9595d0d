	public enum UnitType {
		PLAYER,
		ENEMY,
		NPC,
	}
