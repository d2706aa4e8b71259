/*
 * Water trigger with separate handling for players and enemies. A Player whose Ball type is
 * WATER_BALL passes untouched. Any other Player gets an optional splash effect at its lower edge,
 * a water-hazard score, and a report to the StageManager. An Enemy entering the water is broken.
 */
using UnityEngine;

public class Water : MonoBehaviour {

	StageManager stageMng;
	LevelScore levelScore;

	public GameObject waterHazerdEffect;

	void Awake(){
		stageMng = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();	
		levelScore = GameObject.FindGameObjectWithTag("StageManager").GetComponent<LevelScore>();	
	}

	// Use this for initialization
	void Start () {
	}
	void OnTriggerEnter2D(Collider2D col){
		if( col.gameObject.tag == "Player" ){
			GameObject player = col.gameObject;
			Ball ball = player.GetComponent<Ball>();
			if( ball.type == BALL_TYPE.WATER_BALL ){
				return;
			} else {
				// effect
				if( waterHazerdEffect != null ){
					float radius = player.GetComponent<CircleCollider2D>().radius;
					// Subtracting the collider radius in y puts the splash at the ball's bottom.
					// For example, a ball at y 2 with radius 0.5 splashes at 1.5.
					Instantiate( waterHazerdEffect, player.transform.position - new Vector3(0,radius,0), Quaternion.identity);
				}
				WaterHazardScore( col.gameObject.transform.position );
				stageMng.onPlayerWaterHazard( col.gameObject);
			}
		} else if( col.gameObject.tag == "Enemy"){
			Enemy enemy = col.gameObject.GetComponent<Enemy>();
			enemy.Break();
		}
	}
	void WaterHazardScore( Vector3 pos ){
		// The hazard value comes from ScoreDefined and goes through the same addScore and number
		// display as item pickups.
		int score = ScoreDefined.WaterHazerd;
		levelScore.addScore( score );
		//socre display
		CreateSocreNumberDisp.createNumber( score, pos );
	}
}
