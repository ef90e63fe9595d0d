	/// <summary>
	/// WEAPON to HEAD match EquipPosition's numbers 0 to 5; ITEM is 6.
	/// </summary>
	public enum UserShopCategory {
		WEAPON,
		SHIELD,
		ARMOR,
		SHOES,
		ACCESSORY,
		HEAD,
		ITEM,
	}
