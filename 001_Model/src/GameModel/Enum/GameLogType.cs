	/// <summary>
	/// Log categories numbered by position from SYSTEM = 0 to TIMER = 19, so inserting a member
	/// shifts every later value.
	/// </summary>
	public enum GameLogType
	{
		SYSTEM,			//システムメッセージ
		WORLD,			//ワールドメッセージ
		ANNOUNCE,		//お知らせログ（アナウンス・全員にブロードキャスト）
		CHAT,			//チャットログ
		BATTLE_PLAYER_LOG,//プレイヤーのバトルログ
		BATTLE_ENEMY_LOG,	//エネミーのバトルログ
		Infomation,
		Red,
		Orange,
		SkyBlue,
		ACHIEVE,
		DROP,
		WARN,
		PLAYER_DAMAGE,
		PLAYER_EFFECT,
		ENEMY_EFFECT,
		NORMAL_QUEST,
		EDIT,
		AC_QUEST,
		TIMER,
	}
