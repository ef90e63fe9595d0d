	/// <summary>
	/// Six states; SALE = 0 is the default, and NONE is 3.
	/// </summary>
	public enum UserShopItemStatus {
		SALE,
		SOLD,
		HIDE,
		NONE,
		PAYMENT,
		EXPIRED,
	}
