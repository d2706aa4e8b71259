// Stands in for the nend ad SDK's Unity views (NendAd, NendAdIcon, NendAdBanner). No network and no
// drawing: Show and Hide log the view with the account, layout and size values the game set.
using System;
using UnityEngine;

public abstract class NendAd : MonoBehaviour
{
	[Serializable]
	public class NendID
	{
		public string apiKey;
		public int spotID;
	}

	[Serializable]
	public class Account
	{
		public NendID android;
		public NendID iOS;
	}

	[Serializable]
	public class Margin
	{
		public float left, top, right, bottom;
	}

	[Serializable]
	public class Icon
	{
		public int size;
	}

	public enum Orientation { HORIZONTAL, VERTICAL }
	public enum Gravity { LEFT, TOP, RIGHT, BOTTOM, CENTER_HORIZONTAL, CENTER_VERTICAL }
	public enum BannerSize { Size320x50, Size300x250, Size728x90 }

	public Account account;
	public Gravity[] gravity;
	public Margin margin;
	public bool automaticDisplay = true;

	// With automatic display the SDK shows the view as soon as it has loaded.
	void Start()
	{
		if (automaticDisplay)
			Show();
	}

	public void Show()
	{
		Debug.Log("[nend] show " + GetType().Name + " (" + describe() + ")");
	}

	public void Hide()
	{
		Debug.Log("[nend] hide " + GetType().Name);
	}

	protected virtual string describe()
	{
		return "android " + id(account == null ? null : account.android)
			+ ", iOS " + id(account == null ? null : account.iOS)
			+ ", gravity " + (gravity == null ? "-" : string.Join("|", gravity))
			+ (margin == null ? "" : ", margin " + margin.left + "," + margin.top + "," + margin.right + "," + margin.bottom);
	}

	static string id(NendID n)
	{
		return n == null ? "-" : "spot " + n.spotID + " key " + n.apiKey;
	}
}

public class NendAdIcon : NendAd
{
	public Orientation orientation;
	public Icon[] icon;

	protected override string describe()
	{
		string sizes = icon == null ? "-" : string.Join(",", Array.ConvertAll(icon, i => i == null ? "-" : i.size.ToString()));
		return base.describe() + ", " + orientation + ", icon sizes " + sizes;
	}
}

public class NendAdBanner : NendAd
{
	public BannerSize size;

	protected override string describe()
	{
		return base.describe() + ", " + size;
	}
}
