namespace Sound
{
	public enum SE {
		
		//メニューSE
		ENTER,//決定
		MOVE_STAGE,//移動時の扉SE
		NORMAL_ATTACK,//通常攻撃宝箱あけるSE
		
		WALK,//移動時の足音
		SELECT,//MOSELECT
		OPEN_MENU,//メニューを開いた時
		CANCEL,//キャンセル時
		ARIA,//「アリアがつぶやいた」
		HEAL_HP,//回復時
		FIRE,//FEファイヤー
		POISON,//毒
		THUNDER,//ボルツちゃいたま
		MONEY,//お金を減らしたときのSE
		INN,//宿屋値段を平積み
		QUEST_COMPLETE,//クエストを完了した時
		BOSS_WIN,
		BOSS_LOSE,
		BLACKSMITH_SUCCESS,//錬金成功時
		BLACKSMITH_FAILED,//錬金失敗時
		BATTLE_WAIT_INPUT,
		COMMAND_CANCEL,
		COMMAND_ENTER_SELECT,
		DECISION,
		DEF,
		FIREATTACK,
		ICE,
		ICEATTACK,
		MAGIC,
		MENU_CANCEL,
		MENU_PAGE,
		MISS,
		PROCESS,
		READY_MOVE_STAGE,
		SE_U01,
		SE_U65,
		STR_026,
		STR_030,
		SYSTEM_5,
		SYS_NO,
		SYS_SEL,
	}
}
