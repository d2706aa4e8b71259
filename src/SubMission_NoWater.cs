using UnityEngine;

public class SubMission_NoWater : ISubMissionChecker {

	StageManager stageManager;

	// True until a ball falls into water.
	public bool targetClear;

	public override void initialize( int target ){
		// No target: the mission holds while no ball is lost in water.
		targetClear = true;

		// This component must sit on the same object as StageManager.
		stageManager = GetComponent<StageManager>();
		stageManager.onPlayerWaterHazardEvent += onPlayerWaterHazard;
	}

	public override bool missionSuccessed(){
		// Unsubscribes, so this should be called once, when the stage ends.
		stageManager.onPlayerWaterHazardEvent -= onPlayerWaterHazard;
		return targetClear;
	}

	// A water ball floats without this event, so it does not fail the mission.
	void onPlayerWaterHazard( GameObject player ){
		targetClear = false;
	}
}
