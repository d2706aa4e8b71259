/*
 * Abstract MonoBehaviour base for an in-app coin shop. Subclasses supply four product ID strings
 * and implement purchasing, restoring and error reset. The base maps between PurchaseCoinPackEnum
 * values and those IDs, forwards price, success and failure results to optional delegate
 * subscribers, and reports readiness from currentStep, which subclasses advance.
 */
using System;
using UnityEngine;

// In-App Purchaserを操作するのに利用するクラス
public abstract class InAppPurchaseManager : MonoBehaviour
{

	// Shopのステップ
	protected enum ShopStep
	{
		NotInitialze = 0,
		Initialized,
		Purchasing,
		Consuming,
		Error,
	}

	// Shopの初期化ステップ
	protected enum InitializeStep
	{
		None = 0,
		CheckingBillingSupport,
		BillingSupportOK,
		CheckingPriceData,
		PriceDataOK,
		CheckingInventory,
		IventoryOK,
		InitializeOK,
		Error,
	}

	// 現在のステップ
	[SerializeField]
	protected ShopStep currentStep = ShopStep.NotInitialze;

	// 現在の初期化ステップ
	[SerializeField]
	protected InitializeStep initStep = InitializeStep.None;
	
	// 最後にステップをチェックした時間
	protected float lastTime = 0f;

	// Shop状態をチェックするインターバル時間
	protected float shopCheckInterval = 1f;

	// 商品情報のコールバック
	public ItemPricesEventHandler OnItemPricesEvent;

	// 購入成功のコールバック
	public PurchaseFinishEventHandler OnPurchaseFinish;

	// 購入失敗のコールバック
	public PurchaseFailedEventHandler OnPurchaseFailed;


	// 商品IDマッピング

	// PiyoCoin_00 の商品ID 
	protected abstract string PiyoCoin_00_ID();
	
	// PiyoCoin_01 の商品ID 
	protected abstract string PiyoCoin_01_ID();
	
	// PiyoCoin_02 の商品ID 
	protected abstract string PiyoCoin_02_ID();
	
	// PiyoCoin_03 の商品ID 
	protected abstract string PiyoCoin_03_ID();

	protected void itemPricesCallBack(PurchaseCoinPackEnum item, int num, string price)
	{
		// The null check lets subclasses report prices even when nothing has subscribed, instead
		// of throwing NullReferenceException; the other two callbacks follow the same pattern.
		if(OnItemPricesEvent != null)
			OnItemPricesEvent (item, num ,price);
	}
	
	protected void purchaseFinishCallBack(PurchaseCoinPackEnum item)
	{
		if(OnPurchaseFinish != null)
			OnPurchaseFinish (item);
	}
	
	protected void purchaseFailedCallBack(PurchaseErrorEnum error)
	{
		if(OnPurchaseFailed != null)
			OnPurchaseFailed (error);
	}

	protected string getProductIDFromItem(PurchaseCoinPackEnum pack)
	{
		// Only the four coin packs have IDs; any other value, such as None, reaches default and
		// yields string.Empty.
		switch (pack) {
		case PurchaseCoinPackEnum.PiyoCoin_00:
			return PiyoCoin_00_ID();
		case PurchaseCoinPackEnum.PiyoCoin_01:
			return PiyoCoin_01_ID();
		case PurchaseCoinPackEnum.PiyoCoin_02:
			return PiyoCoin_02_ID();
		case PurchaseCoinPackEnum.PiyoCoin_03:
			return PiyoCoin_03_ID();
		default:
			break;
		}

		return string.Empty;
	}

	protected PurchaseCoinPackEnum getItemFromProductID(String prodctID)
	{
		// Checks run in order 00 to 03 using string equality, so if two subclass IDs were
		// identical the lower pack wins; an unknown or null ID returns None.
		if (prodctID == PiyoCoin_00_ID())
			return PurchaseCoinPackEnum.PiyoCoin_00;
		
		if (prodctID == PiyoCoin_01_ID())
			return PurchaseCoinPackEnum.PiyoCoin_01;
		
		if (prodctID == PiyoCoin_02_ID())
			return PurchaseCoinPackEnum.PiyoCoin_02;
		
		if (prodctID == PiyoCoin_03_ID())
			return PurchaseCoinPackEnum.PiyoCoin_03;
		
		return PurchaseCoinPackEnum.None;
	}

	protected String[] getProdctIDsList()
	{
		// A new array is built on each call, in the same 00 to 03 order as the enum.
		String[] ids = new String[] {
			PiyoCoin_00_ID(),
			PiyoCoin_01_ID(),
			PiyoCoin_02_ID(),
			PiyoCoin_03_ID()
		};

		
		return ids;
	}

	// 商品購入リクエスト
	public abstract bool purchaseProduct(PurchaseCoinPackEnum item);

	// リストア
	public abstract void restore();

	//shopの初期化が完了したかどうかを返すメソッド
	public bool isShopEnable()
	{
		// Only Initialized counts as enabled, so while Purchasing or Consuming this returns false.
		if (currentStep == ShopStep.Initialized)
			return true;
		else
			return false;
	}

	//shopの初期化に失敗したかどうかを返すメソッド
	public bool isShopError()
	{
		// True only in the Error step; NotInitialze and the in-progress steps return false.
		if (currentStep == ShopStep.Error)
			return true;
		else
			return false;
	}

	// shopの初期化に失敗した場合に、shopの初期化シーケンスを最初からやり直す。
	public abstract void shopResetOnError();

	// 課金成功時のPlaymakerへのイベント
	public delegate void PurchaseFinishEventHandler(PurchaseCoinPackEnum item);
	
	// 課金失敗時のPlaymakerへのイベント
	public delegate void PurchaseFailedEventHandler(PurchaseErrorEnum error);

	// 商品情報取得成功時のPlaymakerへのイベント
	public delegate void ItemPricesEventHandler(PurchaseCoinPackEnum item, int num, String price);
}
