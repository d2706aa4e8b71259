/*
 * Shows an error window: enabling it sends event 1600 and starts listening, and event 1602 or the
 * back key closes it through GameStateManager. Disabling it stops listening and sends 1601.
 */
using UnityEngine;

/// <summary>
/// A window that shows an error title and message; OK or back closes it.
/// </summary>
public class ErrorWindowManager : MonoBehaviour, ISceneManager
{
	void OnEnable()
	{
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(1600, 0);
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
	}

	void OnDisable()
	{
		// The singleton may already be destroyed during scene teardown.
		if(Singleton<FsmEventConnection>.Instance){
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(1601, 0);
		}
	}

	public void dispMessage(string title, string message)
	{
		transform.FindChild("GUI/Items/Window/Title").GetComponent<UILabel>().text = title;
		transform.FindChild("GUI/Items/Window/Message").GetComponent<UILabel>().text = message;
	}

	public void sceneIsTop(bool istop)
	{
		Transform unableTouch = transform.FindChild("GUI/UnableNGUITouchPanel");
		// The touch-blocking panel's collider is on only while another window is above this one,
		// so this window's buttons take taps only when it is on top.
		unableTouch.GetComponent<BoxCollider>().enabled = !istop;
	}

	public void androidBackKeyPushed()
	{
		// The back key closes the window the same way event 1602 does.
		okButtonTouched();
	}

	public void showADs()
	{
		Singleton<ShowADsManager>.Instance.hideBanner();
		Singleton<ShowADsManager>.Instance.hideIcons();
	}

	private void okButtonTouched()
	{
		Singleton<GameStateManager>.Instance.closeTopWindow(gameObject);
	}

	public void fsmEventListner(int eventID, int arg)
	{
		switch(eventID)
		{
		case 1602:
			okButtonTouched();
			break;
		}
	}
}
