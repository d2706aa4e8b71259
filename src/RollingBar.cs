/*
 * Spins its rigidbody at a constant rollingSpeed every physics step and holds it still while the
 * stage manager reports a pause.
 */
using UnityEngine;

public class RollingBar : MonoBehaviour {

    private StageManager stageManager;

    public float rollingSpeed = 360.0f;

    void Awake(){
        stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
    }

	void FixedUpdate () {
        if(stageManager.isGamePause){
            rigidbody2D.angularVelocity = 0;
        } 
        else{
    	rigidbody2D.angularVelocity = rollingSpeed;
        }
	}
}
