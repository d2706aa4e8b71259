using UnityEngine;

/// <summary>
/// The coin and heart views shown over the scenes. Each view's label shows the current count, and
/// the BoxColliders of the view's buttons follow touchable.
/// </summary>
public class CommonGUI : Singleton<CommonGUI> {

	public GameObject coinView;
	public UILabel coinLabel;
	public GameObject heartView;
	public UILabel heartLabel;

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	// The counts are read every frame, so the labels follow each change whichever manager starts
	// first.
	void Update () {
		if(coinView.activeSelf){
			refreshCoin();
		}
		if(heartView.activeSelf){
			refreshHeart();
		}
	}

	// visible shows or hides the view, refresh sets its count at once, touchable turns its buttons
	// on or off.
	public void showCoinView(bool visible, bool refresh, bool touchable){
		showView(coinView, visible, touchable);
		if(refresh){
			refreshCoin();
		}
	}

	public void showHeartView(bool visible, bool refresh, bool touchable){
		showView(heartView, visible, touchable);
		if(refresh){
			refreshHeart();
		}
	}

	private void showView(GameObject view, bool visible, bool touchable){
		view.SetActive(visible);
		foreach(BoxCollider button in view.GetComponentsInChildren<BoxCollider>()){
			button.enabled = touchable;
		}
	}

	private void refreshCoin(){
		coinLabel.text = Singleton<CoinManager>.Instance.currentCoin().ToString();
	}

	private void refreshHeart(){
		heartLabel.text = Singleton<HeartManager>.Instance.currentHeart().ToString();
	}
}
