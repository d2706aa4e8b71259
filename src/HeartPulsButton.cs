/*
 * Sends FSM event 1801, then opens the add heart window.
 */
using UnityEngine;

public class HeartPulsButton : NGUIButton {

	protected override void clickedEvent (){
		
		FsmEventConnection.Instance.sendFSMGlobalEvent(1801, 0);

		Singleton<GameStateManager>.Instance.dispAddHeartWindow();
	}
}
