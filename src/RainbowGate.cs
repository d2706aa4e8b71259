/*
 * Rainbow gates are meant to be passed in sequence by their serialized myOrder. Only gate 1 starts
 * with its waiting effect and trigger active. The others keep their BoxCollider2D off until the
 * StageManager's gate event carries an order one below theirs. Passing an active gate adds score,
 * shows the number and an effect, and hands myOrder to the StageManager before the gate destroys
 * itself.
 */
using UnityEngine;

public class RainbowGate : MonoBehaviour {

	StageManager stageManager;
	LevelScore levelScore;

	public GameObject waittingEffectPrefab;
	public GameObject getEffectPrefab;

	[SerializeField]
	int myOrder = 1;
	
	// Use this for initialization
	void Awake(){
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();	
		levelScore = GameObject.FindGameObjectWithTag("StageManager").GetComponent<LevelScore>();	
	}
	void Start(){
		// Subscribing in Start runs after every Awake, so stageManager is set. OnDestroy removes
		// the handler again.
		stageManager.onThroughRainbowGateEvent += onThroughRainbowGate;

		if( myOrder == 1 ){
			// 첫번쨰 레인보우는 시작 시 켜진다.
			dispWaitEffect();
		} else {
			// With the collider off, OnTriggerEnter2D cannot fire, so a gate touched out of turn
			// gives no score.
			GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	void OnDestroy(){
		stageManager.onThroughRainbowGateEvent -= onThroughRainbowGate;
	}

	void onThroughRainbowGate( int order ){
		// Example: passing gate 2 makes the event carry order 2, so only the gate with myOrder 3
		// switches on.
		if( myOrder == (order+1) ){
			//자신의 차례가 되었다.
			GetComponent<BoxCollider2D>().enabled = true;
			dispWaitEffect();
		}
	}

	void dispWaitEffect(){
		if( waittingEffectPrefab != null ){
			GameObject obj = Instantiate(waittingEffectPrefab) as GameObject;
			obj.transform.position = gameObject.transform.position;
			// The waiting effect is a child of the gate, so it disappears when the gate is
			// destroyed.
			obj.transform.parent = gameObject.transform;
		}							
	}

	void thorough(){
		int score = ScoreDefined.ThroughOder;

		levelScore.addScore( score );
		//socre display
		CreateSocreNumberDisp.createNumber( score, gameObject.transform.position );

		if( getEffectPrefab != null ){
			GameObject obj = Instantiate(getEffectPrefab) as GameObject;
			obj.transform.position = gameObject.transform.position;
			//나의 Parent에 종속
			obj.transform.parent = gameObject.transform.parent;
		}
		
		stageManager.onThroughRainbowGate( myOrder );
		Destroy( gameObject );
	}
	void OnTriggerEnter2D(Collider2D col){
		if( col.gameObject.tag == "Player" ){
			thorough();
		}
	}

}
