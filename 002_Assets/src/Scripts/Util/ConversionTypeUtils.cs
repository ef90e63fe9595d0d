/// <summary>
/// 種別を画面に出す名前にします.
/// </summary>
public static class ConversionTypeUtils
{
    /// <summary>職業名.</summary>
    public static string ClassToDisplay(this PlayerClassType type)
    {
        // Maps each class to its display name, in katakana except MERCHANT and BlackSmith, which
        // show as the words for merchant and blacksmith.
        switch (type)
        {
            case PlayerClassType.FIGHTER: return "ファイター";
            case PlayerClassType.RANGER: return "レンジャー";
            case PlayerClassType.MONK: return "モンク";
            case PlayerClassType.MAGICIAN: return "マジシャン";
            case PlayerClassType.CLERIC: return "クレリック";
            case PlayerClassType.ENCHANTER: return "エンチャンター";
            case PlayerClassType.KNIGHT: return "ナイト";
            case PlayerClassType.MAGIC_KNIGHT: return "マジックナイト";
            case PlayerClassType.SORCERER: return "ソーサラー";
            case PlayerClassType.SUMMONER: return "サモナー";
            case PlayerClassType.PRIEST: return "プリースト";
            case PlayerClassType.BARD: return "バード";
            case PlayerClassType.ASSASSIN: return "アサシン";
            case PlayerClassType.HUNTER: return "ハンター";
            case PlayerClassType.MERCHANT: return "商人";
            case PlayerClassType.BlackSmith: return "鍛冶屋";
        }
        // A class without a case shows its enum member name instead.
        return type.ToString();
    }

    /// <summary>職業名の略称.</summary>
    public static string ClassToShortDisplay(this PlayerClassType type)
    {
        // Three-letter abbreviations of the same classes listed in ClassToDisplay; a class handled
        // in one switch but not the other shows its full enum name here or there.
        switch (type)
        {
            case PlayerClassType.FIGHTER: return "FTR";
            case PlayerClassType.RANGER: return "RNG";
            case PlayerClassType.MONK: return "MNK";
            case PlayerClassType.MAGICIAN: return "MAG";
            case PlayerClassType.CLERIC: return "CLR";
            case PlayerClassType.ENCHANTER: return "ENC";
            case PlayerClassType.KNIGHT: return "KNT";
            case PlayerClassType.MAGIC_KNIGHT: return "MKN";
            case PlayerClassType.SORCERER: return "SOR";
            case PlayerClassType.SUMMONER: return "SUM";
            case PlayerClassType.PRIEST: return "PRI";
            case PlayerClassType.BARD: return "BRD";
            case PlayerClassType.ASSASSIN: return "ASN";
            case PlayerClassType.HUNTER: return "HNT";
            case PlayerClassType.MERCHANT: return "MER";
            case PlayerClassType.BlackSmith: return "BSM";
        }
        // The fallback enum name can be longer than three letters.
        return type.ToString();
    }

    /// <summary>スキルの成長モード名.</summary>
    public static string SkillModeToDisplay(this SkillMode mode)
    {
        switch (mode)
        {
            // UP, DOWN and LOCK show as rise, fall and fixed.
            case SkillMode.UP: return "上昇";
            case SkillMode.DOWN: return "下降";
            case SkillMode.LOCK: return "固定";
        }
        // An unlisted mode shows its enum member name.
        return mode.ToString();
    }

    /// <summary>スキル名.</summary>
    public static string SkillToString(this SkillType type)
    {
        switch (type)
        {
            // BLACK_SMITH_ members show as a crafting skill, e.g. 剣鍛冶 for sword smithing; WEAPON_
            // members show only the weapon, e.g. 剣 for sword.
            case SkillType.BLACK_SMITH_SWORD: return "剣鍛冶";
            case SkillType.BLACK_SMITH_AXE: return "斧鍛冶";
            case SkillType.BLACK_SMITH_WAND: return "杖細工";
            case SkillType.BLACK_SMITH_NIFE: return "短剣鍛冶";
            case SkillType.BLACK_SMITH_ARROW: return "弓細工";
            case SkillType.BLACK_SMITH_LIGHT_PROTECT: return "軽鎧作成";
            case SkillType.BLACK_SMITH_CLOTH_PROTECT: return "服作成";
            case SkillType.BLACK_SMITH_HEAVY_PROTECT: return "重鎧作成";
            case SkillType.BLACK_SMITH_SHOES_PROTECT: return "靴作成";
            case SkillType.BLACK_SMITH_SHIELD_PROTECT: return "盾作成";
            case SkillType.BLACK_SMITH_JSWORD: return "刀鍛冶";
            case SkillType.BLACK_SMITH_CLAW: return "爪鍛冶";
            case SkillType.BLACK_SMITH_BOOK: return "本作成";
            case SkillType.BLACK_SMITH_BLUNT: return "鈍器鍛冶";
            case SkillType.WEAPON_SWORD: return "剣";
            case SkillType.WEAPON_AXE: return "斧";
            case SkillType.WEAPON_WAND: return "杖";
            case SkillType.WEAPON_NIFE: return "短剣";
            case SkillType.WEAPON_ARROW: return "弓";
            case SkillType.WEAPON_JSWORD: return "刀";
            case SkillType.WEAPON_CLAW: return "爪";
            case SkillType.WEAPON_BOOK: return "本";
            case SkillType.WEAPON_BLUNT: return "鈍器";
            // WEAPON_HAND shows as bare hands.
            case SkillType.WEAPON_HAND: return "素手";
            // SkillType.HIT shows the same text, 命中, as SubStatusType.HIT.
            case SkillType.HIT: return "命中";
            case SkillType.FISHING_POLE: return "釣り竿";
            case SkillType.MINING_PICK: return "つるはし";
            case SkillType.TANOSHIKI_TSURIZAO: return "楽しき釣り竿";
            case SkillType.TANOSHIKI_TSURIBA: return "楽しき釣り場";
            case SkillType.TANOSHIKI_TSRIKAMA: return "楽しき釣り釜";
            case SkillType.KURAKURA_IRON_HAIN: return "くらくら鉄灰";
            case SkillType.RYOKU_HAIN: return "緑灰";
            case SkillType.KOTETSU_HAIN: return "鋼鉄灰";
            case SkillType.NIHON_TAMAHAGANE_HAIN: return "日本玉鋼灰";
            case SkillType.GAMAN_HAMMER: return "我慢の金槌";
            case SkillType.SEIN_HAMAMER: return "清印の金槌";
            case SkillType.TAMAHAGANE_HAMMER: return "玉鋼の金槌";
            case SkillType.SEIRAN_HAMMER: return "青藍の金槌";
            case SkillType.HIHIIRO_KANE_HAIN: return "緋々色金灰";
            case SkillType.USE_FINE_SWORD: return "上質な剣";
            case SkillType.USE_FINE_SPEAR: return "上質な槍";
            case SkillType.USE_FINE_AX: return "上質な斧";
            case SkillType.USE_FINE_MACE: return "上質な鈍器";
            case SkillType.USE_FINE_BOW: return "上質な弓";
            case SkillType.USE_SPECIAL_SWORD: return "特別な剣";
            case SkillType.USE_SPECIAL_SPEAR: return "特別な槍";
            case SkillType.USE_SPECIAL_AX: return "特別な斧";
            case SkillType.USE_SPECIAL_MACE: return "特別な鈍器";
            case SkillType.USE_SPECIAL_BOW: return "特別な弓";
            case SkillType.USE_WOOD: return "木材加工";
            case SkillType.USE_LEATHER: return "皮革加工";
            case SkillType.USE_METAL: return "金属加工";
            case SkillType.USE_STONE: return "石材加工";
            case SkillType.USE_MAGIC: return "魔法加工";
            case SkillType.USE_HEAL: return "回復";
            case SkillType.PLAYER_RESOURCE: return "素材採取";
            // Leading zeros are dropped in the text: RESOURCE_HARDNESS_050 shows 硬度50, and
            // RESOURCE_PERIOD_020 shows 周期20.
            case SkillType.RESOURCE_HARDNESS_100: return "硬度100";
            case SkillType.RESOURCE_HARDNESS_050: return "硬度50";
            case SkillType.RESOURCE_WET_050: return "湿度50";
            case SkillType.RESOURCE_PERIOD_100: return "周期100";
            case SkillType.RESOURCE_PERIOD_050: return "周期50";
            case SkillType.RESOURCE_PERIOD_020: return "周期20";
            // RESOURCE_TIME_24 and RESOURCE_TIME_12 show as 24 hours and 12 hours.
            case SkillType.RESOURCE_TIME_24: return "24時間";
            case SkillType.RESOURCE_TIME_12: return "12時間";
        }
        // An unlisted skill shows its enum member name.
        return type.ToString();
    }

    /// <summary>サブステータス名.</summary>
    public static string SubStatusToString(this SubStatusType type)
    {
        switch (type)
        {
            case SubStatusType.ATK: return "攻撃力";
            case SubStatusType.DEF: return "防御力";
            case SubStatusType.MATK: return "魔法攻撃力";
            case SubStatusType.MDEF: return "魔法防御力";
            case SubStatusType.SPD: return "素早さ";
            case SubStatusType.LUK: return "運";
            case SubStatusType.HIT: return "命中";
            // FREE shows as evasion, 回避.
            case SubStatusType.FREE: return "回避";
            case SubStatusType.TURN_SPEED: return "ターン速度";
            case SubStatusType.POISON: return "毒耐性";
            case SubStatusType.QUEST_POINT: return "貢献度";
            case SubStatusType.FIGHT_BOOST: return "戦闘ブースト";
            // HP and AP show as the maximum value, e.g. 最大HP.
            case SubStatusType.HP: return "最大HP";
            case SubStatusType.AP: return "最大AP";
            case SubStatusType.STATUS_BONUS_POINT: return "ボーナスポイント";
        }
        // Unlike the other methods, an unmatched sub-status gives an empty string rather than its
        // enum name, so nothing is shown for it.
        return "";
    }
}
