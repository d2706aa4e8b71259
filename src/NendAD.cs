/*
 * Wraps nend ad icons and a banner behind the IShowAD calls. The first setupAD creates one prefab
 * instance that outlives scene changes. It fills that object's icon and banner components with
 * layout settings from the inspector and with either the debug or the release account, chosen by
 * Debug.isDebugBuild. Automatic display is turned off, so ads appear only when showIcons or
 * showBanner is called. The show and hide calls return early until setupAD has run. Each instance
 * keeps its own showing flags.
 */
using UnityEngine;
using System;

public class NendAD : IShowAD {

		public override string ADName(){
			return "Nend AD";
		}
	#region Member
	#region Property DLLImport
	#endregion
	#region Property Android
	#endregion
	#region Property Common
		[SerializeField]
		private GameObject nendADPrefab;
		/// <summary>
		/// Static, so every NendAD shares a single ad object. An instance whose setupAD has not run
		/// still passes the null checks once another instance has created the object, but its
		/// nendIcon and nendBanner are still unset.
		/// </summary>
		private static GameObject nendADObj;
		
		private NendAdIcon nendIcon;
		private NendAdBanner nendBanner;

		/// <summary>
		/// key is copied into apiKey and id into spotID, one pair for each platform.
		/// </summary>
		[Serializable]	
		public class Account{
			public string key;
			public int id;
		}
		[Serializable]	
		public class OS_Account{
			public Account android;
			public Account iOS;
		}
		
		[SerializeField]
		[Heading("アイコン設定")]
		private string _hoge;
		[SerializeField]
		private OS_Account debug_icon;
		[SerializeField]
		private OS_Account release_icon;

		
		[SerializeField]
		private NendAd.Orientation icon_orientation;
		
		[SerializeField]
		private NendAd.Gravity[] icon_gravity;
		
		[SerializeField]
		private NendAd.Margin icon_margin;

		[SerializeField]
		[Heading("バーナー設定")]
		private string _hoge2;
		[SerializeField]
		private OS_Account debug_banner;
		[SerializeField]
		private OS_Account release_banner;

		[SerializeField]
		private NendAd.BannerSize banner_size;
		
		[SerializeField]
		private NendAd.Gravity[] banner_gravity;
		
		[SerializeField]
		private NendAd.Margin banner_margin;

		private bool showingIcon = false;
		private bool showingBanner = false;

		/// <summary>
		/// Inspector icon slots. setupAD hands this same array to the icon component and overwrites
		/// each element's size.
		/// </summary>
		[SerializeField]
		private NendAd.Icon[] icon_icon = new NendAd.Icon[4];
	#endregion
	#endregion
	#region Private View
	#endregion
	#region Public View
	/// <summary>
	/// バナー表示
	/// </summary>
	public override void showBanner()
	{
		// A null ad object means setupAD has not run yet, so these calls do nothing.
		if (nendADObj == null)
			return;
		
		// The showing flags stop repeated Show and Hide calls from reaching the ad component.
		if (showingBanner)
			return;
		showingBanner = true;
		nendBanner.Show();
		Debug.Log("nend Banner show");
	}
	
	/// <summary>
	/// バナー非表示
	/// </summary>
	public override void hideBanner()
	{
		if (nendADObj == null)
			return;
		
		if (!showingBanner)
			return;
		showingBanner = false;
		nendBanner.Hide();
		Debug.Log("nend Banner hide");
	}
	
	/// <summary>
	/// アイコン表示
	/// </summary>
	public override void showIcons()
	{
		if (nendADObj == null)
			return;
		
		if (showingIcon)
			return;
		showingIcon = true;
		nendIcon.Show();
		Debug.Log("nend Icon show");
	}
	
	/// <summary>
	/// アイコン非表示
	/// </summary>
	public override void hideIcons()
	{
		if (nendADObj == null)
			return;
		
		if (!showingIcon)
			return;
		showingIcon = false;
		nendIcon.Hide();
		Debug.Log("nend Icon hide");
	}
	/// <summary>
	/// リスト表示
	/// </summary>
	public override void showListView()
	{
	}
	/// <summary>
	/// カットイン表示
	/// </summary>
	public override void showCutinView()
	{
		
	}
	/// <summary>
	/// 終了時表示
	/// </summary>
	public override void showFinishView()
	{
	}
	/// <summary>
	/// 初期化
	/// </summary>
	public override void setupAD(int iconSize)
	{
		// A later setupAD call only takes the ad views from the shared object, so the inspector
		// settings are read only once.
		if (nendADObj != null) {
			nendIcon = nendADObj.GetComponent<NendAdIcon>();
			nendBanner = nendADObj.GetComponent<NendAdBanner>();
			return;
		}

		// The prefab must carry both a NendAdIcon and a NendAdBanner component, because both are
		// fetched from it below.
		nendADObj=Instantiate(nendADPrefab) as GameObject;
		DontDestroyOnLoad(nendADObj);
		// Placed under the same parent as this component.
		nendADObj.transform.parent=this.transform.parent;
		
		// アイコン広告の初期化
		nendIcon = nendADObj.GetComponent<NendAdIcon>();
		nendIcon.account = new NendAd.Account();
		nendIcon.account.android = new NendAd.NendID();
		nendIcon.account.iOS  = new NendAd.NendID();
		//ローカルデータをインスペクターからコピー
		nendIcon.gravity = icon_gravity;
		nendIcon.icon = icon_icon;
		// Assigning size through the foreach variable compiles only because Icon is a reference
		// type. The change therefore also applies to the objects in icon_icon.
		foreach (var icon in nendIcon.icon) {
			icon.size = iconSize;
		}
		nendIcon.margin = icon_margin;
		nendIcon.orientation = icon_orientation;
		nendIcon.automaticDisplay = false; //非表示確認用追加設定
		// Debug builds use the debug accounts and other builds use the release accounts. Both are
		// read from the inspector.
		if (Debug.isDebugBuild) {
			nendIcon.account.android.apiKey = debug_icon.android.key;
			nendIcon.account.android.spotID = debug_icon.android.id;
			nendIcon.account.iOS.apiKey = debug_icon.iOS.key;
			nendIcon.account.iOS.spotID = debug_icon.iOS.id;
		}
		else {
			nendIcon.account.android.apiKey = release_icon.android.key;
			nendIcon.account.android.spotID = release_icon.android.id;
			nendIcon.account.iOS.apiKey = release_icon.iOS.key;
			nendIcon.account.iOS.spotID = release_icon.iOS.id;
		}
		
		// バナー広告初期化
		nendBanner = nendADObj.GetComponent<NendAdBanner>();
		nendBanner.account = new NendAd.Account();
		nendBanner.account.android = new NendAd.NendID();
		nendBanner.account.iOS = new NendAd.NendID();
		//ローカルデータをインスペクターからコピー
		nendBanner.gravity = banner_gravity;
		nendBanner.margin = banner_margin;
		nendBanner.size = banner_size;
		// With automatic display off, the banner stays hidden until showBanner. This matches
		// showingBanner starting false.
		nendBanner.automaticDisplay = false;	//非表示確認用追加設定
		if (Debug.isDebugBuild) {
			nendBanner.account.android.apiKey = debug_banner.android.key;
			nendBanner.account.android.spotID = debug_banner.android.id;
			nendBanner.account.iOS.apiKey = debug_banner.iOS.key;
			nendBanner.account.iOS.spotID = debug_banner.iOS.id;
		}
		else {
			nendBanner.account.android.apiKey = release_banner.android.key;
			nendBanner.account.android.spotID = release_banner.android.id;
			nendBanner.account.iOS.apiKey = release_banner.iOS.key;
			nendBanner.account.iOS.spotID = release_banner.iOS.id;
		}
		// Keeps this component through scene loads as well, together with its shared ad object.
		DontDestroyOnLoad(gameObject);
	}
	#endregion

	#region private View
	#endregion
	#region AnimationEvent
	#endregion
}
