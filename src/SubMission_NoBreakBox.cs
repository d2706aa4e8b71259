using UnityEngine;

public class SubMission_NoBreakBox : ISubMissionChecker {

	StageManager stageManager;

	// Boxes at setup and boxes still standing.
	public int startCount;
	public int currentCount;

	public override void initialize( int target ){
		// No target: every box of the stage must survive. Boxes are counted at setup by tag.
		startCount = GameObject.FindGameObjectsWithTag("Block").Length;
		currentCount = startCount;

		// This component must sit on the same object as StageManager.
		stageManager = GetComponent<StageManager>();
		stageManager.onBreakObjectEvent += onBreakObject;
	}

	public override bool missionSuccessed(){
		// Unsubscribes, so this should be called once, when the stage ends.
		stageManager.onBreakObjectEvent -= onBreakObject;
		return currentCount == startCount;
	}

	void onBreakObject( GameObject obj ){
		currentCount--;
	}
}
