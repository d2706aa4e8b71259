/*
 * Counts shots reported by the StageManager on the same object and passes while they stay at or
 * under the target.
 */
using UnityEngine;

public class SubMission_UnderStroke : ISubMissionChecker {

	StageManager stageManager;

	public int currentCount;
	public int targetCount;

	public override void initialize( int target ){
		targetCount = target;
		// Starting at zero means a target of 0 passes only when no shot is taken.
		currentCount = 0;

		stageManager = GetComponent<StageManager>();
		stageManager.onPlayerShootEvent += onPlayerShoot;
	}

	public override bool missionSuccessed(){
		stageManager.onPlayerShootEvent -= onPlayerShoot;
		// Holing out in exactly the target number of strokes still passes.
		return currentCount <= targetCount;
	}

	void onPlayerShoot( GameObject player, Vector2 shoot ){
		currentCount++;
	}
}
