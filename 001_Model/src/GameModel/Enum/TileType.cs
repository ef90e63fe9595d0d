	public enum TileType {
		NORMAL,
		GREEN,	//落ちない
	}
