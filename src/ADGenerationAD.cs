using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// ADG ネイティブAD
/// バナー広告表示に使われる
/// </summary>
public class ADGenerationAD  : IShowAD {

#if UNITY_IPHONE
    #region Property iOS
    const int WIDTH = 0;
    const int HEIGHT = 0;
	#endregion
	#region DLLImport
	[DllImport ("__Internal")]
	private static extern void ADGActivate(string locationId, string adType, int width, int height);
	
	[DllImport ("__Internal")]
	private static extern void ADGChangeLocation(int x, int y);
	
	[DllImport ("__Internal")]
	private static extern void ADGPause();
	
	[DllImport ("__Internal")]
	private static extern void ADGResume();
	
	[DllImport ("__Internal")]
	private static extern void ADGFinish();

	[DllImport ("__Internal")]
	private static extern void ADGShow();

	[DllImport ("__Internal")]
	private static extern void ADGHide();
	#endregion
	#region Propaty Android
	#endregion
#elif UNITY_ANDROID
#region Property Android
    const int WIDTH = 0;
    const int HEIGHT = 0;
	public enum AndroidHorizonEnum
	{
		LEFT,
		CENTER,
		RIGHT
	}
	public enum AndroidVerticalEnum
	{
		TOP,
		BOTTOM
	}
#endregion
#else
#region Property Editor
	const int WIDTH = 0;
	const int HEIGHT = 0;
#endregion
#endif
#region Property Common
	/// <summary>
	/// 広告表示フォーマット
	/// </summary>
	public enum ADTypeEnum
	{
		SP,
		LARGE,
		RECT,
		TABLET,
		FREE,
	}
	public ADTypeEnum adtype = ADTypeEnum.SP;		// 表示フォーマット
	public string IOS_LOCATIONID = string.Empty;	// iOSのメディアID
	public string ANDROID_LOCATIONID = string.Empty;// androidのメディアID
	public float X = 0;										// 横軸の表示位置
	public float Y = 0;										// 縦軸の表示位置

#if UNITY_ANDROID
	public AndroidHorizonEnum horizon = AndroidHorizonEnum.CENTER;	// 表示位置横
	public AndroidVerticalEnum vertical = AndroidVerticalEnum.BOTTOM;// 表示位置縦
#endif
	private ADGenerationAD instance = null;
	private bool showingBanner = false;
	#endregion
	#region Private Function
	private static UnityEngine.AndroidJavaObject androidPlugin;
	#endregion
	#region Public Function
	public override string ADName()
	{
		return "ADGeneration AD";
	}
	public override void showBanner()
	{
		if (instance == null)
		{
			initialize();
			
			if (instance == null)
				return;
		}
		
		if (showingBanner)
			return;
		showingBanner = true;
		showADG();
		Debug.Log("ADGeneration banner show");
	}
	public override void hideBanner()
	{
		if (instance == null)
			return;
		
		if (!showingBanner)
			return;
		showingBanner = false;
		hideADG();
		Debug.Log("ADGeneration banner hide");
	}
	public override void showIcons()
	{

	}
	public override void hideIcons()
	{

	}
	public override void showListView()
	{

	}
	public override void showCutinView()
	{

	}
	public override void showFinishView()
	{

	}
	public override void setupAD(int iconSize)
	{

	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	private void initialize()
	{
			// インスタンスを残す
			GameObject container = new GameObject("ADGForUnity");
			DontDestroyOnLoad(container);
			container.transform.parent = this.transform.parent;
			container.hideFlags=HideFlags.HideAndDontSave;

		instance = container.AddComponent<ADGenerationAD>();
				
			// インスタンスを UnityPlayerActivity に追加．
#if UNITY_ANDROID
			// Android 版の処理
			if (Application.platform == RuntimePlatform.Android)
			{
				var pluginClass = new AndroidJavaClass("com.socdm.d.adgeneration.plugin.unity.ADGNativeManager");
				androidPlugin = pluginClass.CallStatic<AndroidJavaObject>("instance");
				androidPlugin.Call("initADG", ANDROID_LOCATIONID, adtype.ToString() , horizon.ToString() , vertical.ToString(), container.name, WIDTH, HEIGHT);
			}
#elif UNITY_IPHONE
			// iPhone 版の処理
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				
			}
#else
			// エディタの処理
			if (Application.platform == RuntimePlatform.WindowsEditor)
			{
				
			}
#endif
		hideADG();
	}
	
	////////////////////////////////////////
	// AD表示
	////////////////////////////////////////
	void OnApplicationQuit()
	{
		finishADG();
	}
	
	public void finishADG(){
		if (instance == null)
			return;
#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android)
		{
			// Android 版の処理
			androidPlugin.Call("finishADG");
		}
#elif UNITY_IPHONE
		// iPhone 版の処理
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ADGFinish();
		}
		
#else
		// エディタの処理
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			// Editor用
		}

#endif
		Destroy (instance.gameObject);
		instance = null;
	}
	
	public void resumeADG(){

		if (instance == null)
			return;
#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android)
		{
			// Android 版の処理
			androidPlugin.Call("resumeADG");
		}
#elif UNITY_IPHONE
		// iPhone 版の処理
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ADGResume();
		}
		
#else
		// エディタの処理
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			// Editor用
		}
		
#endif
	}
	
	public void pauseADG(){
		if (instance == null)
			return;
#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android)
		{
			// Android 版の処理
			androidPlugin.Call("pauseADG");
		}
#elif UNITY_IPHONE
		// iPhone 版の処理
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ADGPause();
		}
		
#else
		// エディタの処理
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			// Editor用
		}
		
#endif
	}

	public void showADG(){
		if (instance == null)
			return;
#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android)
		{
			// Android 版の処理
			androidPlugin.Call("resumeADG");
			androidPlugin.Call("showADG");
		}
#elif UNITY_IPHONE
		// iPhone 版の処理
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ADGResume();
			ADGShow();
		}
		
#else
		// エディタの処理
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			// Editor用
		}
		
#endif
	}

	public void hideADG(){
		if (instance == null)
			return;
#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android)
		{
			// Android 版の処理
			androidPlugin.Call("hideADG");
			androidPlugin.Call("pauseADG");
		}
#elif UNITY_IPHONE
		// iPhone 版の処理
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			//ネイティブAD非表示
			ADGHide();
			//ネイティブAD通信一時停止
			ADGPause();
		}
		
#else
		// エディタの処理
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			// Editor用
		}
		
#endif
	}
	// 表示位置の変更処理
	public void changeLocationADG(float x, float y){
		if (instance == null)
			return;
#if UNITY_ANDROID
#elif UNITY_IPHONE
		// iPhone 版の処理
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ADGChangeLocation((int)x, (int)y);
		}
#endif
	}
	// 表示位置の変更処理
	public void changeLocationADG(string h , string v){
		if (instance == null)
			return;
#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android)
		{
			// Android 版の処理
			androidPlugin.Call("changeLocationADG", h , v);
		}
#endif
	}
	
	// デフォルト位置に戻す
	public void setDefaultLocationADG(){
		if (instance == null)
			return;
#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android)
		{
			// Android 版の処理
			androidPlugin.Call("changeLocationADG", horizon.ToString() , vertical.ToString());
		}
#elif UNITY_IPHONE
		// iPhone 版の処理
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ADGChangeLocation((int)this.X, (int)this.Y);
		}
#endif
	}
	#endregion
}
