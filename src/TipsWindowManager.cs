/*
 * Runs a tips window on the scene stack. Enabling it sends event 1700 and starts listening to FSM
 * events, and disabling it stops listening and sends 1701. Event 1702 and the back key both ask
 * GameStateManager to close it.
 */
using UnityEngine;

/// <summary>
/// A window that shows one tips image; back closes it.
/// </summary>
public class TipsWindowManager : MonoBehaviour, ISceneManager
{
	void OnEnable()
	{
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(1700, 0);
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
	}

	void OnDisable()
	{
		// The singleton may already be destroyed during scene teardown.
		if(Singleton<FsmEventConnection>.Instance){
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(1701, 0);
		}
	}

	public void dispTips(Sprite image)
	{
		// The sprite goes on the child at GUI/Items/Window/Tips, which needs a SpriteRenderer.
		transform.FindChild("GUI/Items/Window/Tips").GetComponent<SpriteRenderer>().sprite = image;
	}

	public void sceneIsTop(bool istop)
	{
		Transform unableTouch = transform.FindChild("GUI/UnableNGUITouchPanel");
		// The touch-blocking panel's collider is enabled exactly when this window is not on top.
		unableTouch.GetComponent<BoxCollider>().enabled = !istop;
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

	private void backButtonTouched()
	{
		Singleton<GameStateManager>.Instance.closeTopWindow(gameObject);
	}

	public void fsmEventListner(int eventID, int arg)
	{
		switch(eventID)
		{
		case 1702:
			backButtonTouched();
			break;
		}
	}
}
