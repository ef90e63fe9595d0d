	/// <summary>
	/// Ten slots numbered 0 to 9; ACCESSORY2 is 9, apart from ACCESSORY at 4.
	/// </summary>
	public enum EquipPosition {
		WEAPON,
		SHIELD,
		ARMOR,
		SHOES,
		ACCESSORY,
		HEAD,
		DECO_HEAD,
		CREATOR_ITEM,
		ARM,
		ACCESSORY2,
	}
