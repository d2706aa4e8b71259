using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sells packs for coins: a ball from the add-ball window (a ball's pack is its BALL_TYPE plus 9,
/// as PURCHASE_ITEM_PACK describes), and a heart or an item pack that the confirm window hands on
/// through ITEMSHOP_WINDOW/BUY_ITEM (1404).
/// </summary>
public class ItemShopManager : Singleton<ItemShopManager> {

	// The heart and item packs, from PURCHASE_ITEM_PACK's comments: the set size in the pack's name
	// and the last figure as the coin price. An item's packs are 90 + 10 x its SPECIAL_ITEMS value
	// plus 0 to 3.
	private readonly List<SpecialItemPackData> itemPacks = makeItemPacks();

	private static List<SpecialItemPackData> makeItemPacks(){
		List<SpecialItemPackData> packs = new List<SpecialItemPackData>();
		packs.Add(new SpecialItemPackData{ packID = PURCHASE_ITEM_PACK.ADDHEART, item = SPECIAL_ITEMS.NONE, price = 100, num = 1 });
		int[] nums = { 1, 2, 4, 10 };
		int[] prices = { 2, 5, 7, 15 };
		foreach(SPECIAL_ITEMS item in System.Enum.GetValues(typeof(SPECIAL_ITEMS))){
			for(int i = 0; item != SPECIAL_ITEMS.NONE && i < nums.Length; i++){
				packs.Add(new SpecialItemPackData{ packID = (PURCHASE_ITEM_PACK)(90 + 10 * (int)item + i), item = item, price = prices[i], num = nums[i] });
			}
		}
		return packs;
	}

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable () {
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
	}

	void OnDisable () {
		if (Singleton<FsmEventConnection>.Instance) {
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
		}
	}

	private void fsmEventListner(int eventID, int arg){
		if(eventID == 1404){
			FsmEventConnection.Instance.sendFSMGlobalEvent(purchaseItemPack((PURCHASE_ITEM_PACK)arg) ? 1405 : 1406, arg);
		}
	}

	// Pays a heart or item pack from the coins and hands over its contents. Refused, with nothing
	// charged: hearts full (ERROR/HEART_OVER_FLOW), items past ITEM_MAX (ERROR/ITEM_OVER_FLOW),
	// coins short (ERROR/COIN_LACK).
	private bool purchaseItemPack(PURCHASE_ITEM_PACK packID){
		SpecialItemPackData pack = itemPacks.Find(p => p.packID == packID);
		if(pack == null){
			return false;
		}
		int count = Singleton<ItemManager>.Instance.currentItemCount(pack.item);
		if(pack.item == SPECIAL_ITEMS.NONE && Singleton<HeartManager>.Instance.currentHeart() >= Constants.Setting.HEART_MAX){
			FsmEventConnection.Instance.sendFSMGlobalEvent(2304, 0);
			return false;
		}
		if(pack.item != SPECIAL_ITEMS.NONE && count + pack.num > Constants.Setting.ITEM_MAX){
			FsmEventConnection.Instance.sendFSMGlobalEvent(2301, 0);
			return false;
		}
		if(!Singleton<CoinManager>.Instance.useCoin(pack.price)){
			FsmEventConnection.Instance.sendFSMGlobalEvent(2302, 0);
			return false;
		}
		if(pack.item == SPECIAL_ITEMS.NONE){
			Singleton<HeartManager>.Instance.addHeart(pack.num);
		}else{
			Singleton<SaveManager>.Instance.saveItemCount(pack.item, count + pack.num);
			FsmEventConnection.Instance.sendFSMGlobalEvent(2200, 0);
		}
		Singleton<AudioManager>.Instance.playSE(SE_TAG.BUY_ITEM);
		return true;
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
