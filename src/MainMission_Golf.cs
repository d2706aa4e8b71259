using UnityEngine;

public class MainMission_Golf : IMainMissionChecker {

	StageManager stageManager;

	public bool holein;

	public override void initialize( int target ){
		// Golf has no target: the ball in the hole is the mission.
		holein = false;

		// This component must sit on the same object as StageManager.
		stageManager = GetComponent<StageManager>();
		stageManager.onPlayerHoleInEvent += onPlayerHoleIn;
	}

	public override bool missionSuccessed(){
		// Unsubscribes, so this should be called once, when the stage ends.
		stageManager.onPlayerHoleInEvent -= onPlayerHoleIn;
		return holein;
	}

	void onPlayerHoleIn( GameObject player ){
		holein = true;
	}
}
