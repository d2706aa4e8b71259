/*
 * A button for one special item. A click sends a global FSM event: SPECIAL_ITEM with the item id,
 * or SPECIAL_ITEM_WATER when item is NONE. An optional child Label shows the ItemManager count,
 * which is refreshed when the stage becomes ready, after an item use completes and on activation.
 * The button starts inactive, and setButtonActive switches its collider and label.
 */
using UnityEngine;

public class UseSpecialItemButton : NGUIButton
{
	public SPECIAL_ITEMS item = SPECIAL_ITEMS.NONE;
	
	private UILabel label = null;

	private BoxCollider colider = null;

	private void OnEnable()
	{
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
	}

	private void OnDisable()
	{
		// Unsubscribes only if the singleton Instance evaluates as true.
		if (Singleton<FsmEventConnection>.Instance)
		{
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
		}
	}

	private void fsmEventListner(int eventID, int arg)
	{
		if ((eventID == (int)GLOBAL_EVENT.STAGESCENE_READY) ||
			(eventID == (int)GLOBAL_EVENT.USE_ITEM_COMPLETE))
		{
			if (label != null)
			{
				int current = Singleton<ItemManager>.Instance.currentItemCount(item);
				label.text = current.ToString();
			}
		}
	}

	new private void Awake()
	{
		base.Awake();

		// The collider must be fetched before setButtonActive below, which uses it.
		colider = GetComponent<BoxCollider>();

		Transform labelObj = transform.FindChild("Label");
		if (labelObj != null)
		{
			label = labelObj.GetComponent<UILabel>();
		}

		// デフォルトは入力不可で始まる
		setButtonActive(false);
	}

	// クリック時のイベント
	protected override void clickedEvent()
	{
		switch (item)
		{
		case SPECIAL_ITEMS.NONE:
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(
				(int)GLOBAL_EVENT.SPECIAL_ITEM_WATER, 0);
			break;
		default:
			// アイテム発動
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(
				(int)GLOBAL_EVENT.SPECIAL_ITEM,
				(int)item);
			break;
		}
	}

	public void setButtonActive(bool active)
	{
		// When deactivated, the label is hidden without updating its count; the count is refreshed
		// only on activation.
		colider.enabled = active;
		if (label != null)
		{
			if (active)
			{
				int current = Singleton<ItemManager>.Instance.currentItemCount(item);
				label.text = current.ToString();
			}

			label.enabled = active;
		}
	}
}
