/*
 * Drives an Android ad plugin through JNI for icon rows, a list view, a cut-in popup and an exit
 * popup. Banner calls do nothing. setupAD gets the current activity, activates the plugin, lays
 * out the icon row and leaves it hidden. It then sets initialized, and every other call returns
 * early until that flag is set. OnApplicationPause stops the icons on pause, and on resume gets
 * the activity again and reactivates the plugin. The plugin reports popup events to the did and
 * fail methods below.
 */
using UnityEngine;


public class GameFeatAD : IShowAD {
	
	#region Member
	#region Property DLLImport
	#endregion
	#region Property Android
	#endregion
	#region Property Common
	[SerializeField]
	[Heading("Android")]
	private string _hoge;
	[Label("AndroidメディアキーはAndroidManifestに")]
	[SerializeField]
	private string android_mediaID = string.Empty;

	[Heading("iOS")]
	[SerializeField]
	private string _hoge2;
	[Label("iOSメディアキー")]
	[SerializeField]
	private string iOS_mediaID = "YOUR_GAMEFEAT_IOS_MEDIA_ID";

	[SerializeField]
	[Heading("アイコン")]
	private string _hoge3;

	[Label("アイコン数")]
	[SerializeField]
	private int iconNum = 6;
	[Label("アイコン間隔")]
	[SerializeField]
	private int iconSpace = 10;
	[Label("アイコン画面上部の間隔")]
	[SerializeField]
	private int iconTopSpace = 6;
	[Label("アイコン更新時間sec")]
	[SerializeField]
	private int iconReflesh = 50;

	/// <summary>
	/// 初期化済み
	/// </summary>
	private bool initialized = false;

	/// <summary>
	/// アイコン表示中
	/// </summary>
	private bool showingIcon = false;

	/// <summary>
	/// These handles are filled by setupAD and replaced on resume. The icon and popup calls pass
	/// activity to the plugin.
	/// </summary>
	private AndroidJavaClass gfUnityPlugin;
	private AndroidJavaClass unityPlayer;
	private AndroidJavaObject gfAppController;

	private AndroidJavaObject activity;

	#endregion
	#endregion
	#region Method
	#region Template
	#region Public View
	/// <summary>
	/// 広告名
	/// </summary>
	public override string ADName()
	{
		return "GameFeat AD";
	}
	
	/// <summary>
	/// バナー表示
	/// </summary>
	public override void showBanner()
	{

	}

	/// <summary>
	/// バナー非表示
	/// </summary>
	public override void hideBanner()
	{
	}

	/// <summary>
	/// アイコン表示
	/// </summary>
	public override void showIcons()
	{
		if (!initialized)
			return;
		
		// showingIcon keeps repeated show or hide calls from reaching the plugin twice.
		if (showingIcon)
			return;
		showingIcon = true;
		visibleIconAd();
		Debug.Log("GameFeat Icon show");
	}
	
	/// <summary>
	/// アイコン非表示
	/// </summary>
	public override void hideIcons()
	{
		if (!initialized)
			return;
		
		if (!showingIcon)
			return;
		showingIcon = false;
		invisibleIconAd();
		Debug.Log("GameFeat Icon hide");
	}
	/// <summary>
	/// リスト表示
	/// </summary>
	public override void showListView()
	{
		loadGF();
	}
	/// <summary>
	/// カットイン表示
	/// </summary>
	public override void showCutinView()
	{
		if (!initialized)
			return;
		loadPoupGF();
	}

	/// <summary>
	/// 終了時表示
	/// </summary>
	public override void showFinishView()
	{
		if (!initialized)
			return;
		loadFinishPoupGF();
	}
	#endregion
	
	
	#region private View
	/// <summary>
	/// Java class names and the static field name used to reach the plugin and the Unity activity.
	/// </summary>
	private string unityPlayerClass
	{
		get
		{
			return "com.unity3d.player.UnityPlayer";
		}
	}
	private string gamefeatUnityPluginClass
	{
		get
		{
			return "jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin";
		}
	}
	private string gamefeatAppControlerClass
	{
		get
		{
			return "jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController";
		}
	}
	private string currentActivity
	{
		get
		{
			return "currentActivity";
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public override void setupAD(int iconSize)
	{
		// Runs only once. Later calls return here, even if they pass a different iconSize.
		if (initialized)
			return;

		unityPlayer = new AndroidJavaClass(unityPlayerClass);
		activity = unityPlayer.GetStatic<AndroidJavaObject>(currentActivity);

		gfUnityPlugin = new AndroidJavaClass(gamefeatUnityPluginClass);
		gfUnityPlugin.CallStatic("activateGF", activity, true, true, true);

		gfAppController = new AndroidJavaObject(gamefeatAppControlerClass, new object[]{});

		float maxScreenLenght = Screen.width > Screen.height ? Screen.width : Screen.height;
		float baseScreenSize = 640;
		// iconSize is scaled by the screen's longer side against 640. On a 1280x720 screen multi
		// is 2, so 50 becomes 100.
		float multi = maxScreenLenght/baseScreenSize;

		iconSize = (int)(iconSize * multi);

		// With 1280 width, size 100, 6 icons and a gap of 10, this gives 640 - 300 - 20 = 320.
		int paddingLeft = (int)( Screen.width * 0.5f - iconSize * iconNum * 0.5f - iconSpace*(iconNum*0.5f - 1) );
		int paddingTop = iconTopSpace;
		
		// GameFeatの初期化
		gfUnityPlugin.CallStatic("initIconAd", activity);
		
		// Each setIconAd call places one icon. The x position then moves by size plus gap, giving
		// 320, 430, 540 and so on up to 870 in the example above.
		for(int i= 0; i < iconNum; i++){
			gfUnityPlugin.CallStatic("setIconAd", activity, iconSize, iconSize, paddingLeft, paddingTop);
			paddingLeft = paddingLeft + iconSize + iconSpace;
		}
		gfUnityPlugin.CallStatic("loadIconAd", activity);
		// The icons start hidden, which matches showingIcon being false, so showIcons must be
		// called to make them visible.
		gfUnityPlugin.CallStatic("invisibleIconAd", activity);
		// initialized is set only after every plugin call above has returned, so no other method
		// talks to the plugin half set up.
		initialized = true;
	}

	
	////////////////////////////////////////
	// AD表示
	////////////////////////////////////////

	void OnDisable()
	{
	}
	void OnApplicationPause(bool pauseStatus)
	{
		if (!initialized)
			return;
		if(pauseStatus){
			// Pausing stops the icon ads. Resuming reactivates the plugin and starts them again.
			gfUnityPlugin.CallStatic("stopIconAd", activity);
		}else{
			// sessionIDが更新されてしまうのでアプリケーションサスペンド後に、GameFeat Setupの処理を再入します。
			unityPlayer = new AndroidJavaClass(unityPlayerClass);
			activity = unityPlayer.GetStatic<AndroidJavaObject>(currentActivity);

			gfUnityPlugin = new AndroidJavaClass(gamefeatUnityPluginClass);

			gfUnityPlugin.CallStatic("activateGF", activity, true, true, true);
			gfUnityPlugin.CallStatic("startIconAd", activity);
		}
	}
	
	void visibleIconAd(){
		if (!initialized)
			return;
		gfUnityPlugin.CallStatic("visibleIconAd", activity);
	}
	
	void invisibleIconAd(){
		if (!initialized)
			return;
		gfUnityPlugin.CallStatic("invisibleIconAd", activity);
	}
	
	void loadGF(){
		if (!initialized)
			return;
		gfAppController.Call("show", activity);
	}
	
	void loadPoupGF(){
		if (!initialized)
			return;
		// ポップアップ広告と出口ポップアップ広告の表示確率を設定したい場合に使用してください。
		gfUnityPlugin.CallStatic("setPopupProbability", 1);
		// ポップアップ広告の呼び出し開始
		gfUnityPlugin.CallStatic("loadPopupAd", activity, gameObject.name);
	}

	
	void loadFinishPoupGF(){
		if (!initialized)
			return;
		// 出口ポップアップ広告の呼び出し開始
		gfUnityPlugin.CallStatic("loadExitPopupAd", activity, gameObject.name);
	}
	
	void cutinClosedCallBack(){

	}
	
	// ポップアップ広告表示時のイベント
	void didShowGameFeatPopup ( string msg ) {
		Debug.Log( "didShowGameFeatPopup" );
	}
	
	// ポップアップ広告クローズ時のイベント
	void didCloseGameFeatPopup ( string msg ) {
		Debug.Log( "didCloseGameFeatPopup" );
		cutinClosedCallBack();
	}
	
	// 出口ポップアップ広告表示時のイベント
	void didFinishGameFeatPopup ( string msg ) {
		Debug.Log( "didFinishGameFeatPopup" );
		// The exit popup ends the app when it finishes.
		Application.Quit();
	}
	
	// データの取得に失敗した時のイベント
	void failGameFeatPopupData ( string msg ) {
		Debug.Log( "failGameFeatPopupData" );
	}
	#endregion
	#endregion
	#endregion
}
