/*
 * On click, sends FSM global event 402 with the stage number held by the sibling StageButton.
 */
using UnityEngine;

public class StageSelectButton : Unity2DButton {

	public StageSelectButton() {
	}

	protected override void clickedEvent() {
		int stageNum = GetComponent<StageButton>().myStageNum;
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(402, stageNum);
	}

}
