/*
 * On click, reads the purchase pack ID from the parent's identification component and sends it
 * with global FSM event 1304.
 */
using UnityEngine;

public class CoinBuyButton : NGUIButton{
    protected override void clickedEvent() {
        
        Transform parent = this.transform.parent;
        PurchaseCoinPackEnum packID = parent.GetComponent<CoinShopPackIdentification>().getPurchaseID();
        
        Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(1304, (int)packID);
      
    }
}
