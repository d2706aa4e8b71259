using UnityEngine;

public class SubMission_NoOB : ISubMissionChecker {

	StageManager stageManager;

	// True until a ball goes out of bounds.
	public bool targetClear;

	public override void initialize( int target ){
		// No target: the mission holds while no ball goes out of bounds.
		targetClear = true;

		// This component must sit on the same object as StageManager.
		stageManager = GetComponent<StageManager>();
		stageManager.onPlayerOBEvent += onPlayerOB;
	}

	public override bool missionSuccessed(){
		// Unsubscribes, so this should be called once, when the stage ends.
		stageManager.onPlayerOBEvent -= onPlayerOB;
		return targetClear;
	}

	void onPlayerOB( GameObject player ){
		targetClear = false;
	}
}
