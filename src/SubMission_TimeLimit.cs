using UnityEngine;

public class SubMission_TimeLimit : ISubMissionChecker {

	StageManager stageManager;

	// Seconds of play so far and the limit in seconds.
	public float currentTime;
	public float targetTime;

	private bool counting;

	public override void initialize( int target ){
		targetTime = target;
		currentTime = 0;

		// This component must sit on the same object as StageManager.
		stageManager = GetComponent<StageManager>();
		stageManager.onStageCameraMoveEndEvent += onStageCameraMoveEnd;
		stageManager.onPlayerHoleInEvent += onPlayerHoleIn;
	}

	// The clock runs from the end of the opening camera move to the hole-in, and stands still
	// while the game is paused.
	void Update(){
		if( counting && !stageManager.isGamePause ){
			currentTime += Time.deltaTime;
		}
	}

	public override bool missionSuccessed(){
		// Unsubscribes, so this should be called once, when the stage ends.
		counting = false;
		stageManager.onStageCameraMoveEndEvent -= onStageCameraMoveEnd;
		stageManager.onPlayerHoleInEvent -= onPlayerHoleIn;
		return currentTime <= targetTime;
	}

	void onStageCameraMoveEnd(){
		counting = true;
	}

	void onPlayerHoleIn( GameObject player ){
		counting = false;
	}
}
