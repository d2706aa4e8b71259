using UnityEngine;

public class MainMission_ThroughOrder : IMainMissionChecker {

	StageManager stageManager;

	public int currentCount;
	public int targetCount;

	public override void initialize( int target ){
		// Every gate of the stage is the target, counted at setup like the enemies of
		// MainMission_DestroyAllEnemy; the target number is not used.
		targetCount = GameObject.FindGameObjectsWithTag("RainbowGate").Length;
		if( targetCount == 0 ){
			Debug.LogError("MainMission_ThroughOrder Error : RainbowGate Not Found");
		}
		currentCount = 0;

		// This component must sit on the same object as StageManager.
		stageManager = GetComponent<StageManager>();
		stageManager.onThroughRainbowGateEvent += onThroughRainbowGate;
	}

	public override bool missionSuccessed(){
		// Unsubscribes, so this should be called once, when the stage ends.
		stageManager.onThroughRainbowGateEvent -= onThroughRainbowGate;
		return currentCount >= targetCount;
	}

	// Gates open one after another, so each pass is the next in order.
	void onThroughRainbowGate( int order ){
		currentCount++;
	}
}
