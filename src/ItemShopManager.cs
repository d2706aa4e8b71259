using UnityEngine;

/// <summary>
/// Sells packs for coins. Only the ball packs are bought through it (the add-ball window); a
/// ball's pack is its BALL_TYPE plus 9, as PURCHASE_ITEM_PACK describes.
/// </summary>
public class ItemShopManager : Singleton<ItemShopManager> {

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	// Coin price of a pack: PURCHASE_ITEM_PACK's comments give 100 for every ball set. 0 means no
	// such pack.
	private int getPackPrice(PURCHASE_ITEM_PACK pack){
		switch(pack){
		case PURCHASE_ITEM_PACK.ADDBALL_NORMAL:
		case PURCHASE_ITEM_PACK.ADDBALL_BACKSPIN:
		case PURCHASE_ITEM_PACK.ADDBALL_PRECIPITATE:
		case PURCHASE_ITEM_PACK.ADDBALL_WATER:
		case PURCHASE_ITEM_PACK.ADDBALL_HEAVY:
		case PURCHASE_ITEM_PACK.ADDBALL_BOMBER:
			return 100;
		}
		return 0;
	}

	public int getItemPackPrice(BALL_TYPE type){
		return getPackPrice((PURCHASE_ITEM_PACK)((int)type + 9));
	}

	// Pays the ball's pack from the coins. When short, CoinManager sends COIN_COUNT/COIN_LACK and
	// ERROR/COIN_LACK (2302) shows the item purchase error.
	public bool purchaseBall(BALL_TYPE type){
		int price = getItemPackPrice(type);
		if(price == 0){
			return false;
		}
		if(!Singleton<CoinManager>.Instance.useCoin(price)){
			FsmEventConnection.Instance.sendFSMGlobalEvent(2302, 0);
			return false;
		}
		Singleton<AudioManager>.Instance.playSE(SE_TAG.BUY_ITEM);
		return true;
	}
}
