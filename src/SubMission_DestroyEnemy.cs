/*
 * Counts enemy kills reported by the StageManager on the same object and passes once they reach
 * the target; missionSuccessed unsubscribes first, so later kills do not count.
 */
using UnityEngine;

public class SubMission_DestroyEnemy : ISubMissionChecker {

	StageManager stageManager;

	public int currentCount;
	public int targetCount;

	public override void initialize( int target ){
		targetCount = target;
		currentCount = 0;

		stageManager = GetComponent<StageManager>();
		stageManager.onBreakEnemyEvent += onBreakEnemy;
	}

	public override bool missionSuccessed(){
		stageManager.onBreakEnemyEvent -= onBreakEnemy;
		return currentCount >= targetCount;
	}

	void onBreakEnemy( GameObject obj ){
		currentCount++;
	}
}
