	public enum UserShopItemStatus {
		SALE,
		SOLD,
		HIDE,
	}
