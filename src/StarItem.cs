/*
 * Collectible star that shows an optional waiting effect from Start onward. When a Player-tagged
 * collider enters its trigger, it adds the star score to LevelScore and shows the score number. It
 * then spawns an optional pickup effect, reports itself to the StageManager and destroys itself.
 */
using UnityEngine;

public class StarItem : MonoBehaviour {

	StageManager stageManager;
	LevelScore levelScore;
	
	[SerializeField]
	GameObject waittingEffectPrefab;
	[SerializeField]
	GameObject effectPrefab;

	void Awake(){
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();	
		levelScore = GameObject.FindGameObjectWithTag("StageManager").GetComponent<LevelScore>();	
	}

	void Start(){
		if( waittingEffectPrefab != null ){
			GameObject obj = Instantiate(waittingEffectPrefab) as GameObject;
			obj.transform.position = gameObject.transform.position;
			// The waiting effect is parented to the star, so it goes away together with the star
			// on pickup.
			obj.transform.parent = gameObject.transform;
		}	
	}

	void OnTriggerEnter2D(Collider2D col){
		if( col.gameObject.tag == "Player" ){
			getItem();
		}
	}

	void getItem(){
		int score = ScoreDefined.GetStar;

		levelScore.addScore( score );
		//socre display
		CreateSocreNumberDisp.createNumber( score, gameObject.transform.position );

		if( effectPrefab != null ){
			GameObject obj = Instantiate(effectPrefab) as GameObject;
			// The pickup effect goes under the star's parent instead, so it keeps playing after
			// the star is destroyed.
			obj.transform.position = gameObject.transform.position;
			//나의 Parent에 종속
			obj.transform.parent = gameObject.transform.parent;
		}
		
		// The report comes before Destroy; the object stays valid until the end of the frame.
		stageManager.onGetStarItem( gameObject );
		Destroy( gameObject );
	}	
}
