using UnityEngine;

/// <summary>
/// Counts of the special items held, kept through SaveManager. Every change sends
/// ITEM_COUNT/CHANGED with the new count; using an item that is not held sends ITEM_COUNT/ITEM_LACK.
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
		changeCount(item, count - 1);
		return true;
	}

	/// <summary>
	/// Adds num items (a bought or given pack); false with ERROR/ITEM_OVER_FLOW when the count
	/// would pass Constants.Setting.ITEM_MAX.
	/// </summary>
	public bool addItem(SPECIAL_ITEMS item, int num)
	{
		int count = currentItemCount(item);
		if(num <= 0){
			return false;
		}
		if(count + num > Constants.Setting.ITEM_MAX){
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(2301, 0);
			return false;
		}
		changeCount(item, count + num);
		return true;
	}

	private void changeCount(SPECIAL_ITEMS item, int count)
	{
		Singleton<SaveManager>.Instance.saveItemCount(item, count);
		// ITEM_COUNT/CHANGED
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(2200, count);
	}
}
