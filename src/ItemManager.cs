using UnityEngine;

/// <summary>
/// Counts of the special items held, kept through SaveManager; using an item that is not held
/// sends ITEM_COUNT/ITEM_LACK.
/// </summary>
public class ItemManager : Singleton<ItemManager> {

	protected override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}

	public int currentItemCount(SPECIAL_ITEMS item)
	{
		return Singleton<SaveManager>.Instance.loadItemCount(item);
	}

	/// <summary>
	/// Takes one item; false, and nothing taken, when none is held.
	/// </summary>
	public bool useItem(SPECIAL_ITEMS item)
	{
		int count = currentItemCount(item);
		if(count <= 0){
			// ITEM_COUNT/ITEM_LACK
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(2201, 0);
			return false;
		}
		// UseItemManager sends ITEM_COUNT/CHANGED once the item is in play.
		Singleton<SaveManager>.Instance.saveItemCount(item, count - 1);
		return true;
	}
}
