using UnityEngine;
using Billing;

/// <summary>
/// The store of this build: InAppPurchaseManager over the billing stand-in (stubs/Billing). The
/// stand-in answers each purchase paid or unpaid; unpaid ends in OnPurchaseFailed(PurchaseFailed).
/// </summary>
public class BillingInAppPurchaseManager : InAppPurchaseManager {

	protected override string PiyoCoin_00_ID(){ return "com.example.GolfGame.PiyoCoin_00"; }
	protected override string PiyoCoin_01_ID(){ return "com.example.GolfGame.PiyoCoin_01"; }
	protected override string PiyoCoin_02_ID(){ return "com.example.GolfGame.PiyoCoin_02"; }
	protected override string PiyoCoin_03_ID(){ return "com.example.GolfGame.PiyoCoin_03"; }

	void Start () {
		initializeShop();
	}

	// The billing stand-in needs no connection or price query, so setup ends at once.
	private void initializeShop(){
		initStep = InitializeStep.InitializeOK;
		currentStep = ShopStep.Initialized;
	}

	public override bool purchaseProduct(PurchaseCoinPackEnum item){
		string productID = getProductIDFromItem(item);
		if(!isShopEnable() || productID == string.Empty){
			return false;
		}
		currentStep = ShopStep.Purchasing;
		BillingService.Purchase(productID, purchaseAnswered);
		return true;
	}

	private void purchaseAnswered(string productID, bool paid){
		currentStep = ShopStep.Initialized;
		if(paid){
			purchaseFinishCallBack(getItemFromProductID(productID));
		}else{
			purchaseFailedCallBack(PurchaseErrorEnum.PurchaseFailed);
		}
	}

	// Coin packs are consumed when bought, so there is nothing to restore.
	public override void restore(){
		Debug.Log("InAppPurchase restore: nothing to restore");
	}

	public override void shopResetOnError(){
		initializeShop();
	}
}
