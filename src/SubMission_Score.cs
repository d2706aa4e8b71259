using UnityEngine;

public class SubMission_Score : ISubMissionChecker {

	LevelScore levelScore;

	public int currentCount;
	public int targetCount;

	public override void initialize( int target ){
		targetCount = target;

		// This component must sit on the same object as LevelScore.
		levelScore = GetComponent<LevelScore>();
		currentCount = levelScore.score;
	}

	// The score has no event, so the count follows it every frame.
	void Update(){
		currentCount = levelScore.score;
	}

	public override bool missionSuccessed(){
		// Judged at the clear: the count stops here, so the clear bonuses added after it do not
		// count.
		currentCount = levelScore.score;
		enabled = false;
		return currentCount >= targetCount;
	}
}
