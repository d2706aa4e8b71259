using UnityEngine;

/// <summary>
/// 広告表示の共通インターフェース
/// </summary>
public abstract class IShowAD : MonoBehaviour {
	/// <summary>
	/// 広告名
	/// </summary>
	public abstract string ADName();
	/// <summary>
	/// バナー表示
	/// </summary>
	public abstract void showBanner();
	/// <summary>
	/// バナー非表示
	/// </summary>
	public abstract void hideBanner();
	/// <summary>
	/// アイコン表示
	/// </summary>
	public abstract void showIcons();
	/// <summary>
	/// アイコン非表示
	/// </summary>
	public abstract void hideIcons();
	/// <summary>
	/// リスト表示
	/// </summary>
	public abstract void showListView();
	/// <summary>
	/// カットイン表示
	/// </summary>
	public abstract void showCutinView();
	/// <summary>
	/// 終了時表示
	/// </summary>
	public abstract void showFinishView();
	/// <summary>
	/// 初期化
	/// </summary>
	public abstract void setupAD(int iconSize);
}
