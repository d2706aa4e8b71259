using UnityEngine;

/// <summary>
/// Asks to confirm buying a special-item pack. OK hands the pack to the item shop through
/// ITEMSHOP_WINDOW/BUY_ITEM, as a coin-pack button does to the coin shop, then closes; back closes.
/// </summary>
public class BuyItemConfirmWindowManager : MonoBehaviour, ISceneManager
{
	private PURCHASE_ITEM_PACK packID = PURCHASE_ITEM_PACK.NONE;

	void OnEnable()
	{
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(1500, 0);
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
	}

	void OnDisable()
	{
		// The singleton may already be destroyed during scene teardown.
		if(Singleton<FsmEventConnection>.Instance){
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(1501, 0);
		}
	}

	public void initialize(PURCHASE_ITEM_PACK pack)
	{
		packID = pack;
	}

	public void sceneIsTop(bool istop)
	{
		// The blocking collider swallows touches while another window is on top.
		Transform unableTouch = transform.FindChild("GUI/UnableNGUITouchPanel");
		unableTouch.GetComponent<BoxCollider>().enabled = !istop;
		if(istop){
			Singleton<CommonGUI>.Instance.showCoinView(true, true, true);
			Singleton<CommonGUI>.Instance.showHeartView(true, true, true);
		}
	}

	public void androidBackKeyPushed()
	{
		backButtonTouched();
	}

	public void showADs()
	{
		Singleton<ShowADsManager>.Instance.hideBanner();
		Singleton<ShowADsManager>.Instance.hideIcons();
	}

	private void okButtonTouched()
	{
		// Nothing to buy until initialize has set the pack.
		if(packID == PURCHASE_ITEM_PACK.NONE){
			return;
		}
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(1404, (int)packID);
		Singleton<GameStateManager>.Instance.closeTopWindow(gameObject);
	}

	private void backButtonTouched()
	{
		Singleton<GameStateManager>.Instance.closeTopWindow(gameObject);
	}

	public void fsmEventListner(int eventID, int arg)
	{
		switch(eventID)
		{
		case 1502:
			okButtonTouched();
			break;
		case 1503:
			backButtonTouched();
			break;
		}
	}
}
