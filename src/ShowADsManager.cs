using UnityEngine;

/// <summary>
/// Shows and hides the ads through the IShowAD set for each kind of view in the inspector, and
/// reports each ad it puts on screen to analytics. A kind without an IShowAD shows nothing.
/// </summary>
public class ShowADsManager : Singleton<ShowADsManager> {
	[SerializeField]
	private IShowAD bannerAD;
	[SerializeField]
	private IShowAD iconAD;
	[SerializeField]
	private IShowAD cutinAD;
	[SerializeField]
	private IShowAD finishAD;
	[SerializeField]
	private int iconSize = 50;

	private bool initialized = false;
	private bool showingBanner = false;
	private bool showingIcons = false;

	protected override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		setupADs();
	}

	/// <summary>
	/// バナー表示
	/// </summary>
	public void showBanner()
	{
		setupADs();
		if (bannerAD == null)
			return;
		bannerAD.showBanner();
		// Reported once per appearance, not on every repeated call.
		if (!showingBanner) {
			showingBanner = true;
			sendADShow(bannerAD);
		}
	}

	/// <summary>
	/// バナー非表示
	/// </summary>
	public void hideBanner()
	{
		setupADs();
		if (bannerAD == null)
			return;
		bannerAD.hideBanner();
		showingBanner = false;
	}

	/// <summary>
	/// アイコン表示
	/// </summary>
	public void showIcons()
	{
		setupADs();
		if (iconAD == null)
			return;
		iconAD.showIcons();
		if (!showingIcons) {
			showingIcons = true;
			sendADShow(iconAD);
		}
	}

	/// <summary>
	/// アイコン非表示
	/// </summary>
	public void hideIcons()
	{
		setupADs();
		if (iconAD == null)
			return;
		iconAD.hideIcons();
		showingIcons = false;
	}

	/// <summary>
	/// カットイン表示
	/// </summary>
	public void showCutinView()
	{
		setupADs();
		if (cutinAD == null)
			return;
		cutinAD.showCutinView();
		sendADShow(cutinAD);
	}

	/// <summary>
	/// 終了時表示
	/// </summary>
	public void showFinishView()
	{
		setupADs();
		if (finishAD == null)
			return;
		finishAD.showFinishView();
		sendADShow(finishAD);
	}

	/// <summary>
	/// Sets up every assigned ad once, on the first call or at Start, whichever comes first.
	/// </summary>
	private void setupADs()
	{
		if (initialized)
			return;
		initialized = true;
		foreach (IShowAD ad in new IShowAD[]{ bannerAD, iconAD, cutinAD, finishAD }) {
			if (ad != null)
				ad.setupAD(iconSize);
		}
	}

	private void sendADShow(IShowAD ad)
	{
		if (Singleton<AnalyticsManager>.Instance != null) {
			Singleton<AnalyticsManager>.Instance.sendADShow(ad.ADName());
		}
	}
}
