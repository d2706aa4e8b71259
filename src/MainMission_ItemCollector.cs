/*
 * Counts star pickups reported by the StageManager on the same object against the target.
 * missionSuccessed unsubscribes before judging, so stars taken later are not counted.
 */
using UnityEngine;

public class MainMission_ItemCollector : IMainMissionChecker {

	StageManager stageManager;

	public int currentCount;
	public int targetCount;

	public override void initialize( int target ){
		targetCount = target;
		currentCount = 0;

		stageManager = GetComponent<StageManager>();
		stageManager.onGetStarItemEvent += onGetStarItem;
	}

	public override bool missionSuccessed(){
		stageManager.onGetStarItemEvent -= onGetStarItem;
		// Five stars against a target of 5 passes.
		return currentCount >= targetCount;
	}

	// Only stars count; lemons only add score.
	void onGetStarItem( GameObject obj ){
		currentCount++;
	}
}
