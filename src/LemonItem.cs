/*
 * Collectible lemon that reacts when a Player-tagged collider enters its trigger. It adds the item
 * score to LevelScore and shows a floating score number. It then spawns an optional effect,
 * reports itself to the StageManager and destroys itself.
 */
using UnityEngine;

public class LemonItem : MonoBehaviour {

	StageManager stageManager;
	LevelScore levelScore;

	public GameObject effectPrefab;

	// Use this for initialization
	void Awake(){
		// Both components are read from the single object tagged "StageManager" in Awake, so they
		// are ready before any trigger fires.
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();	
		levelScore = GameObject.FindGameObjectWithTag("StageManager").GetComponent<LevelScore>();	
	}

	void OnTriggerEnter2D(Collider2D col){
		if( col.gameObject.tag == "Player" ){
			getItem();
		}
	}

	void getItem(){
		int score = ScoreDefined.GetItem;

		levelScore.addScore( score );
		//socre display
		CreateSocreNumberDisp.createNumber( score, gameObject.transform.position );

		if( effectPrefab != null ){
			GameObject obj = Instantiate(effectPrefab) as GameObject;
			// The effect is attached to the item's parent, not the item, so it survives the
			// Destroy below.
			obj.transform.position = gameObject.transform.position;
			//나의 Parent에 종속
			obj.transform.parent = gameObject.transform.parent;
		}
		
		// Unity defers Destroy to the end of the frame, so the manager still receives a live
		// object here.
		stageManager.onGetLemonItem( gameObject );
		Destroy( gameObject );
	}	
}
