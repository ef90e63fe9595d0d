	public enum QuestStatus {
		NORMAL,		//未受諾
		ACCEPTED,	//受注済み
		COMPLETED,	//報告済み
	}
