/*
 * Turns game events into analytics hits on a GoogleUniversalAnalytics instance held in a static
 * field, so Awake must run before any send method. Awake picks the tracking ID by build type and
 * loads or creates a client ID kept in PlayerPrefs. It initializes the shared instance and applies
 * the stored opt-out flag. Unless analytics is opted out, it then sends one app-view hit and, once
 * per install, a batch of device-info events. Each send method begins a hit, adds its fields and
 * sends it. The opt-out setter writes both the live instance and PlayerPrefs, so the choice also
 * holds on later launches.
 */
using System;
using UnityEngine;

public class AnalyticsManager : Singleton<AnalyticsManager>
{
	/// <summary>
	/// PlayerPrefs key for the opt-out flag, stored as 1 for disabled and 0 for enabled; written by
	/// the setter below and read in Awake.
	/// </summary>
	private const string disableAnalyticsByUserOptOutPrefKey = "GoogleUniversalAnalytics_optOut";

	public bool useHTTPS = false;
	public string debug_trackingID = "UA-XXXXXXX-Y"; // PiyoGolf Debug用のトラッキングID
	public string release_trackingID = "UA-XXXXXX-Y"; // PiyoGolf リリース用のトラッキングID
	/// <summary>
	/// Filled in Awake with the debug or release ID and then passed to gua.initialize.
	/// </summary>
	private string trackingID = string.Empty; // 本番にセットされるトラッキングID
	public string appName = "com.brarolor.XXXXXXX";
	
	/// <summary>
	/// Static, so every instance shares it; Awake assigns it only while it is still null.
	/// </summary>
	public static GoogleUniversalAnalytics gua = null;
	
	/// <summary>
	/// Whole seconds since the Unix epoch in UTC, cut to int; used as the client ID prefix and as
	/// the system-info timestamp.
	/// </summary>
	private int getPOSIXTime()
	{
		return( (int)(DateTime.UtcNow - new DateTime(1970,1,1)).TotalSeconds );
	}
	
	// Tracking Opt-Out(無効)機能(使い方は下記リンク参照)
	// http://code.google.com/intl/ja/mobile/analytics/docs/android/#disabling-sending-data
	public void setPlayerPref_disableAnalyticsByUserOptOut(bool analyticsDisabled)
	{
		// When gua is not set yet, only the stored preference changes; Awake applies it when it
		// initializes.
		if(gua != null){
			gua.analyticsDisabled = analyticsDisabled;
		}
		PlayerPrefs.SetInt(disableAnalyticsByUserOptOutPrefKey, analyticsDisabled ? 1 : 0);
		PlayerPrefs.Save();
	}

	
	// シーン読み込みビュー映し(fire rate: .5hps > 5hps)
	public void sendChangeScreen(string newScreenName)
	{
		// The content description is the screen name with a "ChanceScene_" prefix, so "Title" is
		// sent as "ChanceScene_Title".
		gua.beginHit(GoogleUniversalAnalytics.HitType.Appview);
		gua.addApplicationVersion(null);
		
		
		gua.addContentDescription("ChanceScene_"+ newScreenName);		// 任意（画面名）

		// ヒット送信
		gua.sendHit();
	}
	
	/// <summary>
	/// Coin purchases are item hits that all carry the fixed name piyoCoin, with the pack ID as the
	/// code and the category PurchaseCoin.
	/// </summary>
	public void sendCoinPurchase(string packID, double itemPrice, int itemNum)
	{	// アイテム
		gua.beginHit(GoogleUniversalAnalytics.HitType.Item);
		gua.addItemName("piyoCoin");						// 必須（アイテム名）
		gua.addItemPrice(itemPrice);							// 任意（額見）
		gua.addItemQuantity(itemNum);								// 任意（個数）
		gua.addItemCode(packID);							// 任意（SKU/コード）
		gua.addItemCategory("PurchaseCoin");					// 任意（アイテム商品カテゴリ）
		gua.sendHit();
	}
	
		
	// アイテム獲得
	public void sendTitleCoinGet(int itemNum)
	{	// アイテム
		// Uses the same layout as sendCoinPurchase, but with price 0, the fixed code TITLE_COIN
		// and the category GetCoin, which tells free coins apart from bought ones.
		gua.beginHit(GoogleUniversalAnalytics.HitType.Item);
		gua.addItemName("piyoCoin");						// 必須（アイテム名）
		gua.addItemPrice(0);							// 任意（額見）
		gua.addItemQuantity(itemNum);								// 任意（個数）
		gua.addItemCode("TITLE_COIN");							// 任意（SKU/コード）
		gua.addItemCategory("GetCoin");					// 任意（アイテム商品カテゴリ）
		gua.sendHit();
	}
	
	
	// 有料アイテムを購入
	public void sendSpecialItemPurchase(string packID, string itemID, double itemPrice, int itemNum)
	{	// アイテム
		// Unlike coin purchases, the item ID is used as the item name, so each special item is
		// reported separately under PurchaseItem.
		gua.beginHit(GoogleUniversalAnalytics.HitType.Item);
		gua.addItemName(itemID);						// 必須（アイテム名）
		gua.addItemPrice(itemPrice);							// 任意（額見）
		gua.addItemQuantity(itemNum);								// 任意（個数）
		gua.addItemCode(packID);							// 任意（SKU/コード）
		gua.addItemCategory("PurchaseItem");					// 任意（アイテム商品カテゴリ）
		gua.sendHit();
	}
	
	
	// スペシアルアイテム使用
	public void sendSpecialItemUse(string itemID)
	{
		// Event hits carry a category, an action, a label and a value; here the label is the item
		// ID with a prefix, so an ID of Bomb gives "Use_Bomb".
		gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		// 必須（ヒットタイプ）
		gua.addEventCategory("UsedItem");							// 必須（文字列）
		gua.addEventAction("Used");								// 必須（文字列）
		gua.addEventLabel("Use_" + itemID);								// 任意（文字列）
		gua.addEventValue(0); 										// 任意（数値）
		gua.sendHit();
	}
	
	// ハート獲得
	public void sendHeartAdd()
	{
		gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		// 必須（ヒットタイプ）
		gua.addEventCategory("Heart");							// 必須（文字列）
		gua.addEventAction("Add");								// 必須（文字列）
		gua.addEventLabel("AddHeart");								// 任意（文字列）
		gua.addEventValue(0); 										// 任意（数値）
		gua.sendHit();
	}
	
	// ボール獲得
	public void sendBallAdd(string ballType)
	{
		gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		// 必須（ヒットタイプ）
		gua.addEventCategory("Ball");							// 必須（文字列）
		gua.addEventAction("Add");								// 必須（文字列）
		gua.addEventLabel("BallAdd_"+ballType);								// 任意（文字列）
		gua.addEventValue(0); 										// 任意（数値）
		gua.sendHit();
	}
	
	// ステージスタート
	public void sendStageStart(int stageNum, int playCount)
	{
		// Every stage event uses the category Stage and differs by action. The label holds the
		// stage number and the value holds the play count, so stage 3 played for the 2nd time
		// sends StageStart_3 with value 2.
		gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		// 必須（ヒットタイプ）
		gua.addEventCategory("Stage");							// 必須（文字列）
		gua.addEventAction("Start");								// 必須（文字列）
		gua.addEventLabel("StageStart_"+stageNum);								// 任意（文字列）
		gua.addEventValue(playCount); 										// 任意（数値）
		gua.sendHit();
	}
	// クリア.
	public void sendStageClear(int stageNum, int score)
	{
		// Here the event value carries the score.
		gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		// 必須（ヒットタイプ）
		gua.addEventCategory("Stage");							// 必須（文字列）
		gua.addEventAction("Clear");								// 必須（文字列）
		gua.addEventLabel("StageClear_"+stageNum);								// 任意（文字列）
		gua.addEventValue(score); 										// 任意（数値）
		gua.sendHit();
	}
	// 星獲得.
	public void sendStageStar(int stageNum, int starCount)
	{
		// Here the event value carries the number of stars.
		gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		// 必須（ヒットタイプ）
		gua.addEventCategory("Stage");							// 必須（文字列）
		gua.addEventAction("Star");								// 必須（文字列）
		gua.addEventLabel("StageStar_"+stageNum);								// 任意（文字列）
		gua.addEventValue(starCount); 										// 任意（数値）
		gua.sendHit();
	}
	// 失敗.
	public void sendStageFailed(int stageNum)
	{
		// No number is attached, so the value is fixed at 0.
		gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		// 必須（ヒットタイプ）
		gua.addEventCategory("Stage");							// 必須（文字列）
		gua.addEventAction("Failed");								// 必須（文字列）
		gua.addEventLabel("StageFailed_"+stageNum);								// 任意（文字列）
		gua.addEventValue(0); 										// 任意（数値）
		gua.sendHit();
	}
	
	//AD Show
	public void sendADShow(string ADName)
	{
		gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		// 必須（ヒットタイプ）
		gua.addEventCategory("AD");							// 必須（文字列）
		gua.addEventAction("Show");								// 必須（文字列）
		gua.addEventLabel("Show_" + ADName);								// 任意（文字列）
		gua.addEventValue(0); 										// 任意（数値）
		gua.sendHit();
	}

	/// <summary>
	/// Hands the text and flag straight to gua's exception hit instead of building it field by
	/// field.
	/// </summary>
	public void sendException(string exception, bool isFatal)
	{
		gua.sendExceptionHit(exception, isFatal);
	}

	void Awake()
	{
		base.Awake();
		// Keeps this object alive across scene loads, so the setup below is not repeated by each
		// scene.
		DontDestroyOnLoad(gameObject);
        
		// Debug.isDebugBuild is true in the editor and in development builds, so only other builds
		// report to the release ID.
		if(Debug.isDebugBuild){
			trackingID = debug_trackingID;
		}else{
			trackingID = release_trackingID;
		}
		
		// clientIDを保管する為にPlayerPrefsを使用しています。
		string clientID = string.Empty;
		if(PlayerPrefs.HasKey("GoogleUniversalAnalytics_clientID")){
			clientID = PlayerPrefs.GetString("GoogleUniversalAnalytics_clientID");
		}
		
		// A new ID is made when the key is missing or the stored value is shorter than 8
		// characters. It is 8 uppercase hex digits of POSIX time followed by a random non-negative
		// int as at least 8 lowercase hex digits; time 0x5F5E1000 with random 255 gives
		// "5F5E1000000000ff".
		if(clientID.Length < 8 || !PlayerPrefs.HasKey("GoogleUniversalAnalytics_clientID")){
			clientID = getPOSIXTime().ToString("X8")+UnityEngine.Random.Range(0, int.MaxValue).ToString("x8");
			PlayerPrefs.SetString("GoogleUniversalAnalytics_clientID", clientID);
			PlayerPrefs.Save();
		}
		
		// Keeps an instance that an earlier Awake already assigned.
		if(gua == null)
			gua = GoogleUniversalAnalytics.Instance;

		// 'trackingID', 'clientID', 'appName', 'appVersion', 'useHTTPS
		gua.initialize(trackingID, clientID, appName, Constants.CURRENT_VERSION.ToString() , useHTTPS);

		// The stored flag overrides gua's own default only when the key exists, and any nonzero
		// value counts as disabled.
		if(PlayerPrefs.HasKey(disableAnalyticsByUserOptOutPrefKey))
			gua.analyticsDisabled = ( PlayerPrefs.GetInt(disableAnalyticsByUserOptOutPrefKey, 0)==0 ? false : true);

		// 'disableAnalytics'へ、ユーザーの設定を反映
		if(!gua.analyticsDisabled)
		{
			// The launch app-view reports resolution, viewport, color depth (32 or 16 by the
			// display buffer setting) and system language.
			gua.beginHit(GoogleUniversalAnalytics.HitType.Appview);
			gua.addApplicationVersion(null);	// appVersion
			gua.addScreenResolution(Screen.currentResolution.width, Screen.currentResolution.height);
			gua.addViewportSize(Screen.width, Screen.height);
			gua.addScreenColors(Handheld.use32BitDisplayBuffer ? 32 : 16);
			gua.addUserLanguage(Application.systemLanguage.ToString());						// 発言言語
			gua.sendHit();
			
			// Device info is sent once per install: the key is written after the batch, so later
			// launches skip it. The batch is also held back while the network is unreachable.
			if(Application.internetReachability != NetworkReachability.NotReachable && !PlayerPrefs.HasKey("GoogleUniversalAnalytics_SystemInfo"))
			{
				// システム、ハードウェアベース収集モジュール
				
				gua.sendEventHit("SystemInfo", "ScreenDPI",				((int)Screen.dpi).ToString()												,(int)Screen.dpi);
				gua.sendEventHit("SystemInfo", "operatingSystem",		SystemInfo.operatingSystem													,-1);
				gua.sendEventHit("SystemInfo", "processorType",			SystemInfo.processorType													,-1);
				gua.sendEventHit("SystemInfo", "processorCount",		SystemInfo.processorCount.ToString()				 						,SystemInfo.processorCount);
				// Labels round sizes down to a multiple while the value keeps the exact figure:
				// 1900 MB gives 128*(1900/128) = 1792 as the label and 1900 as the value.
				gua.sendEventHit("SystemInfo", "systemMemorySize",		(  128*(SystemInfo.systemMemorySize / 128)			).ToString()			,SystemInfo.systemMemorySize);			// (MB) 4分類
				gua.sendEventHit("SystemInfo", "graphicsMemorySize",	(   16*(SystemInfo.graphicsMemorySize/  16)         ).ToString()			,SystemInfo.graphicsMemorySize);		// (Mb) 4分類 // payloadにlong型を渡す方法が無い Long.parseLong(payload)
				gua.sendEventHit("SystemInfo", "graphicsDeviceName",	SystemInfo.graphicsDeviceName												,-1);
				gua.sendEventHit("SystemInfo", "graphicsDeviceVendor",	SystemInfo.graphicsDeviceVendor												,-1);
				gua.sendEventHit("SystemInfo", "graphicsDeviceID",		SystemInfo.graphicsDeviceID.ToString()										,SystemInfo.graphicsDeviceID );
				gua.sendEventHit("SystemInfo", "graphicsDeviceVendorID",SystemInfo.graphicsDeviceVendorID.ToString()								,SystemInfo.graphicsDeviceVendorID);
				gua.sendEventHit("SystemInfo", "graphicsDeviceVersion",	SystemInfo.graphicsDeviceVersion											,-1);
				gua.sendEventHit("SystemInfo", "graphicsShaderLevel",	SystemInfo.graphicsShaderLevel.ToString()									,SystemInfo.graphicsShaderLevel);		// 0,10,20,30,40,50
				// Picks a rounding step from the fill rate. Each later check overrides the earlier
				// ones because the thresholds shrink, from 5000 at 40000 or more down to 10 below
				// 100. For 3700, the step ends at 500 and the label is 500*7 = 3500.
				int gpFilRate = 5000;
				if(SystemInfo.graphicsPixelFillrate < 40000){ gpFilRate = 2000; }
				if(SystemInfo.graphicsPixelFillrate < 10000){ gpFilRate = 1000; }
				if(SystemInfo.graphicsPixelFillrate < 4000){ gpFilRate = 500; }
				if(SystemInfo.graphicsPixelFillrate < 1300){ gpFilRate = 100; }
				if(SystemInfo.graphicsPixelFillrate <  200){ gpFilRate =  20; }
				if(SystemInfo.graphicsPixelFillrate <  100){ gpFilRate =  10; }

				gua.sendEventHit("SystemInfo", "graphicsPixelFillrate",	(      gpFilRate*(SystemInfo.graphicsPixelFillrate / gpFilRate)).ToString()	,SystemInfo.graphicsPixelFillrate);		// 100Mp/sピクセルフィルレート 5分類(Mp/s)
				gua.sendEventHit("SystemInfo", "deviceType",			SystemInfo.deviceType.ToString()											,-1);
				// The size is rounded down to 512, so 3000 is labelled 2560 and 4096 stays 4096.
				gua.sendEventHit("SystemInfo", "maxTextureSize",		(      512*(SystemInfo.maxTextureSize / 512))		.ToString()			,SystemInfo.maxTextureSize);			// 512p最大テクスチャサイズ 3分類(p)
				gua.sendEventHit("SystemInfo", "supports3DTextures",	SystemInfo.supports3DTextures?"yes":"no"									,SystemInfo.supports3DTextures?1:0);
				gua.sendEventHit("SystemInfo", "supportsComputeShaders",SystemInfo.supportsComputeShaders?"yes":"no"								,SystemInfo.supportsComputeShaders?1:0);
				gua.sendEventHit("SystemInfo", "supportsInstancing",	SystemInfo.supportsInstancing?"yes":"no"									,SystemInfo.supportsInstancing?1:0);
				gua.sendEventHit("SystemInfo", "npotSupport",			SystemInfo.npotSupport.ToString()											,-1);
				gua.sendEventHit("SystemInfo", "supportsShadows",		SystemInfo.supportsShadows?"yes":"no"										,SystemInfo.supportsShadows?1:0);
				gua.sendEventHit("SystemInfo", "supportsRenderTextures",SystemInfo.supportsRenderTextures?"yes":"no"								,SystemInfo.supportsRenderTextures?1:0);
				gua.sendEventHit("SystemInfo", "supportedRenderTargetCount", SystemInfo.supportedRenderTargetCount.ToString()						,SystemInfo.supportedRenderTargetCount);
				gua.sendEventHit("SystemInfo", "deviceModel",			SystemInfo.deviceModel														,-1);
				gua.sendEventHit("SystemInfo", "supportsAccelerometer",	SystemInfo.supportsAccelerometer?"yes":"no"									,SystemInfo.supportsAccelerometer?1:0);
				gua.sendEventHit("SystemInfo", "supportsGyroscope",		SystemInfo.supportsGyroscope?"yes":"no"										,SystemInfo.supportsGyroscope?1:0);
				gua.sendEventHit("SystemInfo", "supportsLocationService",SystemInfo.supportsLocationService?"yes":"no"								,SystemInfo.supportsLocationService?1:0);
				gua.sendEventHit("SystemInfo", "supportsVibration",		SystemInfo.supportsVibration?"yes":"no"										,SystemInfo.supportsVibration?1:0);
				gua.sendEventHit("SystemInfo", "supportsImageEffects",	SystemInfo.supportsImageEffects?"yes":"no"									,SystemInfo.supportsImageEffects?1:0);
				// The stored time is what the reachability check above tests for, so this batch is
				// not sent again.
				PlayerPrefs.SetInt("GoogleUniversalAnalytics_SystemInfo", getPOSIXTime());
				PlayerPrefs.Save();
			}
		}
	}
}
