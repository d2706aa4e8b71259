/*
 * Activates a special item: useItem checks the owned count, picks the prefab for the item type,
 * refuses one already placed under EquipedSpecialItems, consumes one through ItemManager, then
 * spawns the item and an optional popup. Awake needs the child paths GUI/Items and
 * EquipedSpecialItems. After spawning it sends the completion FSM event, reports to analytics when
 * that singleton exists, and posts the use to achievements.
 */
using UnityEngine;

/// <summary>
/// アイテム使用を制御
/// </summary>
public class UseItemManager : MonoBehaviour {
    #region public
    // アイテム生成オブジェクト
    [SerializeField]
    private GameObject powerUpItemPrefab;
    [SerializeField]
    private GameObject ignoreItemPrefab;
    [SerializeField]
    private GameObject magnetItemPrefab;
    [SerializeField]
    private GameObject holeInItemPrefab;
    [SerializeField]
    private GameObject atomicBombItemPrefab;
	
	[SerializeField]
	private GameObject itemUsePopPrefab;
    #endregion

    #region private
    // 管理root
    GameObject GUIRoot;
    // 装備設定root
    GameObject equipSpecialItem;
    #endregion

    void Awake(){
        GUIRoot = transform.FindChild("GUI/Items").gameObject;
        equipSpecialItem = transform.FindChild("EquipedSpecialItems").gameObject;
    }

    /// <summary>
    /// アイテム使用
    /// </summary>
    /// <param name="item">アイテム種別</param>
    public void useItem (SPECIAL_ITEMS item)
    {
        if (item == SPECIAL_ITEMS.NONE) return;

        int count = Singleton<ItemManager>.Instance.currentItemCount(item);
        // アイテム所持数が0個の場合は終了
        if (count == 0) {
            //アイテムリストへ
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(2201, 0);
			return;
        }

        GameObject prefab = null;
        switch(item) {
        case SPECIAL_ITEMS.MAGNET_ITEM:
            prefab = magnetItemPrefab;
            break;
        case SPECIAL_ITEMS.POWERUP_ITEM:
            prefab = powerUpItemPrefab;
            break;
        case SPECIAL_ITEMS.IGNORE_ITEM:
            prefab = ignoreItemPrefab;
            break;
        case SPECIAL_ITEMS.HOLEIN_ITEM:
            prefab = holeInItemPrefab;
            break;
        case SPECIAL_ITEMS.ATOMICBOMB_ITEM:
            prefab = atomicBombItemPrefab;
            break;
        }
        // Item types without a case here, or with an unset prefab, do nothing.
        if (prefab == null) {
            return;
        }
        // 既に場に同じアイテムが表示されている場合は終了
        if (equipSpecialItem.transform.FindChild(prefab.name) != null) {
            return;
        }
        // 既に生成予定の同じアイテムが表示されている場合は終了
        if (equipSpecialItem.transform.FindChild(prefab.name + "(Clone)") != null) {
            return;
        }
        // ホールインの場合、存在チェック
        if (item == SPECIAL_ITEMS.HOLEIN_ITEM) {
            // The hole-in item needs an object tagged Hole in the scene.
            GameObject hole = GameObject.FindGameObjectWithTag("Hole");
            if (hole == null) {
                // ホールが無いので終了
                return;
            }
        }

        // 一応、消費アイテムの数を減らす
        if( ! Singleton<ItemManager>.Instance.useItem(item)) {
            return;
        }

        GameObject equip = Instantiate(prefab, equipSpecialItem.transform.position, Quaternion.identity) as GameObject;
        // Parenting here is what lets the duplicate checks above find this item on later calls.
        equip.transform.parent = equipSpecialItem.transform;
		if( itemUsePopPrefab != null){
			GameObject pop = NGUITools.AddChild(GUIRoot, itemUsePopPrefab);
			pop.GetComponent<SpecialItemPop>().setItemType(item);
		}
		
        Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent((int)GLOBAL_EVENT.USE_ITEM_COMPLETE, 0);

        if (Singleton<AnalyticsManager>.Instance != null) {
            Singleton<AnalyticsManager>.Instance.sendSpecialItemUse(item.ToString());
        }

        Singleton<PiyogolfAchievementManager>.Instance.postItemUsed(item);
    }
}
