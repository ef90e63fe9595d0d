	public enum SeedStatusType {
		MODE_1,		//通常調合中
		MODE_2,		//特殊調合中
		FINISH,		//調合済み
	}
