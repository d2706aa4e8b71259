using UnityEngine;

/// <summary>
/// A window that shows several tips images in a column; back closes it. It shares the tips
/// window's tag and events.
/// </summary>
public class TipsListWindowManager : MonoBehaviour, ISceneManager
{
	// Distance between two images.
	[SerializeField]
	private float imageSpace = 400f;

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

	public void dispTips(Sprite[] images)
	{
		// Each image gets its own child under List, one below the other.
		Transform list = transform.FindChild("GUI/Items/Window/List");
		for(int i = 0; i < images.Length; i++)
		{
			GameObject obj = new GameObject("Tips" + i);
			obj.layer = list.gameObject.layer;
			obj.transform.parent = list;
			obj.transform.localPosition = new Vector3(0, -imageSpace * i, 0);
			obj.AddComponent<SpriteRenderer>().sprite = images[i];
		}
	}

	public void sceneIsTop(bool istop)
	{
		// The blocking collider swallows touches while another window is on top.
		Transform unableTouch = transform.FindChild("GUI/UnableNGUITouchPanel");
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
