using UnityEngine;

public class SubMission_NoSand : ISubMissionChecker {

	StageManager stageManager;

	// True until a ball comes to rest on sand.
	public bool targetClear;

	public override void initialize( int target ){
		// No target: the mission holds while no ball stops in a bunker.
		targetClear = true;

		// This component must sit on the same object as StageManager.
		stageManager = GetComponent<StageManager>();
		stageManager.onPlayerStoppedEvent += onPlayerStopped;
	}

	public override bool missionSuccessed(){
		// Unsubscribes, so this should be called once, when the stage ends.
		stageManager.onPlayerStoppedEvent -= onPlayerStopped;
		return targetClear;
	}

	// Only a stop counts: a ball that bounces over sand and rests elsewhere still passes.
	void onPlayerStopped( GameObject player, string onGroundTag, Vector2 pos, Vector2 normal ){
		if( onGroundTag == "Sand" ){
			targetClear = false;
		}
	}
}
