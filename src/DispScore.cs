using UnityEngine;

public class DispScore : MonoBehaviour {

	private LevelScore score;
	private UILabel label;

	// Use this for initialization
	void Awake () {

		//  コンポーネント取得
		score = GameObject.FindGameObjectWithTag("StageManager").GetComponent<LevelScore>();
		label = this.GetComponent<UILabel>();

	}



	// Use this for initialization
	void Start () {

		disp( );

	}
	
	// Update is called once per frame
	void Update () {
	
		disp( );

	}

	private void disp( ){

		// The score is padded to six digits: 1234 shows "SCORE:001234". Larger scores print all
		// their digits.
		label.text = string.Format( "SCORE:{0:000000}", score.score ) ;

	}
}
