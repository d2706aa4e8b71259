using UnityEngine;

/// <summary>
/// Scales Animator speed by 1/Time.timeScale so animations keep real-time pace, e.g. timeScale 0.5
/// gives speed 2. Recomputed only when timeScale changes; a paused timeScale of 0 keeps the last
/// speed.
/// </summary>
public class AlwaysAnimation : MonoBehaviour {
	private float crrTimeScale = 1f;

    void Update ()
	{
	    if(Time.timeScale != crrTimeScale && Time.timeScale > 0f){
      		Animator anim = GetComponent<Animator>();
      		anim.speed = 1f/Time.timeScale;
	    	crrTimeScale = Time.timeScale;
	    }
	}
}
