using UnityEngine;

/// <summary>
/// The score of the stage being played, kept on the StageManager object. Boxes, enemies, items,
/// gates, water and the bonuses add to it; penalties come as negative values. The out-of-bounds
/// penalty is added here, since the out-of-area marker only reports the ball.
/// </summary>
public class LevelScore : MonoBehaviour {

	StageManager stageManager;

	public int score { get; private set; }

	void Awake(){
		stageManager = GetComponent<StageManager>();
	}

	void OnEnable(){
		stageManager.onPlayerOBEvent += onPlayerOB;
	}

	void OnDisable(){
		stageManager.onPlayerOBEvent -= onPlayerOB;
	}

	public void addScore( int add ){
		score += add;
	}

	public void resetScore(){
		score = 0;
	}

	void onPlayerOB( GameObject player ){
		addScore( ScoreDefined.OB );
		//socre display
		CreateSocreNumberDisp.createNumber( ScoreDefined.OB, player.transform.position );
	}
}
