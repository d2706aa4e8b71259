using UnityEngine;

public class DispStroke : MonoBehaviour {

	private LevelStroke stroke;
	private UILabel label;
	
	// Use this for initialization
	void Awake () {
		
		//  コンポーネント取得
		stroke = GameObject.FindGameObjectWithTag("StageManager").GetComponent<LevelStroke>();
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
		
		// The label is rewritten every frame, so it follows the stroke count with no event.
		label.text = string.Format( "STROKE:{0}", stroke.stroke ) ;
		
	}

}
