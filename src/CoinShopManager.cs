using UnityEngine;

/// <summary>
/// The coin shop. coinshopStart sets up the store; COINSHOP_WINDOW/BUY_COIN (1304, the pack as its
/// value) asks the store for that pack. A paid pack adds its coins and sends BUY_SUCCESS (1305); a
/// refused one sends BUY_FAILE (1306) and the ERROR event that ErrorMessageDialogManager shows.
/// </summary>
public class CoinShopManager : Singleton<CoinShopManager> {

	private InAppPurchaseManager store;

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

	// Called at every stage-select start; the store is set up only once.
	public void coinshopStart(){
		if(store != null){
			return;
		}
		store = GetComponent<InAppPurchaseManager>();
		if(store == null){
			// This build's store: the one over the billing stand-in.
			store = gameObject.AddComponent<BillingInAppPurchaseManager>();
		}
		store.OnPurchaseFinish += purchaseFinish;
		store.OnPurchaseFailed += purchaseFailed;
	}

	// Coins in a pack (PurchaseCoinPackEnum comments); 0 for None.
	private int packCoin(PurchaseCoinPackEnum pack){
		switch(pack){
		case PurchaseCoinPackEnum.PiyoCoin_00: return 32;
		case PurchaseCoinPackEnum.PiyoCoin_01: return 64;
		case PurchaseCoinPackEnum.PiyoCoin_02: return 120;
		case PurchaseCoinPackEnum.PiyoCoin_03: return 300;
		}
		return 0;
	}

	// Sale price in yen (PurchaseCoinPackEnum comments), reported to analytics.
	private int packPrice(PurchaseCoinPackEnum pack){
		switch(pack){
		case PurchaseCoinPackEnum.PiyoCoin_00: return 300;
		case PurchaseCoinPackEnum.PiyoCoin_01: return 600;
		case PurchaseCoinPackEnum.PiyoCoin_02: return 900;
		case PurchaseCoinPackEnum.PiyoCoin_03: return 1800;
		}
		return 0;
	}

	private CoinPurchaseResultEnum buyCoin(PurchaseCoinPackEnum pack){
		int coin = packCoin(pack);
		if(coin == 0){
			return CoinPurchaseResultEnum.Data_Unvalid;
		}
		if(store == null || !store.isShopEnable()){
			return CoinPurchaseResultEnum.Shop_NoActive;
		}
		// A pack that would pass COIN_MAX is refused before anything is charged.
		if(Singleton<CoinManager>.Instance.currentCoin() + coin > Constants.Setting.COIN_MAX){
			return CoinPurchaseResultEnum.Coin_Max;
		}
		if(!store.purchaseProduct(pack)){
			return CoinPurchaseResultEnum.Purchase_Failed;
		}
		return CoinPurchaseResultEnum.Purchase_OK;
	}

	private void purchaseFinish(PurchaseCoinPackEnum item){
		Singleton<CoinManager>.Instance.addCoin(packCoin(item));
		Singleton<AudioManager>.Instance.playSE(SE_TAG.BUY_COIN);
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(1305, (int)item);
		if(Singleton<AnalyticsManager>.Instance != null){
			Singleton<AnalyticsManager>.Instance.sendCoinPurchase(item.ToString(), packPrice(item), packCoin(item));
		}
	}

	private void purchaseFailed(PurchaseErrorEnum error){
		// ERROR/NOT_PURCHASE_SUPPORT..PURCHASE_RESTORE_FAILED (2306-2311) follow PurchaseErrorEnum
		// from BillingNoSupport (1); Unknown shows as a failed purchase.
		sendFailed(error == PurchaseErrorEnum.Unknown ? 2309 : 2305 + (int)error);
	}

	private void sendFailed(int errorEventID){
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(1306, 0);
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(errorEventID, 0);
	}

	private void fsmEventListner(int eventID, int arg){
		if(eventID != 1304){
			return;
		}
		switch(buyCoin((PurchaseCoinPackEnum)arg)){
		case CoinPurchaseResultEnum.Data_Unvalid:
			sendFailed(2307);
			break;
		case CoinPurchaseResultEnum.Shop_NoActive:
			sendFailed(2306);
			break;
		case CoinPurchaseResultEnum.Coin_Max:
			sendFailed(2305);
			break;
		case CoinPurchaseResultEnum.Purchase_Failed:
			sendFailed(2309);
			break;
		}
	}
}
