namespace Sound
{
	public enum BGM {

		NONE,

		TITLE,//タイトル
		FIRST_TOWN,//序盤の街
		SNOW_FIELD,//雪のフィールド
		BATTLE,//戦闘曲
		WOOD_FIELD_2,//二面森フィールド
		BOSS_1,//ボス戦　朝
		MUD_DUNGEON,//泥ダン
		BOSS_MUDMAN,//ボス戦
		SNOW,//雪

		BOSS_GOLEM_CORE, //コア戦
		KOUYA_1,
		BOSS_SAND_BARD,
		SECRET_ROOT, //隠しダンジョン
		FAIRY_WOOD_1,//妖精の森
		EKUREA,
		EKUREA_2,
		BOSS_EFREET,
		SECRET_ROOM,
		SAKURA_TOWN,
		
	}
}
