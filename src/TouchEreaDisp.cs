/*
 * Blinks the white touch-area sprite by ramping its alpha down and up each frame until the
 * renderer is gone.
 */
using UnityEngine;
using System.Collections;

//タッチエリア表示
public class TouchEreaDisp : MonoBehaviour {

	SpriteRenderer render;
	float deltaTime;

	[SerializeField] float flashingTime = 0.5f;
	
	void Awake()
	{
		render = GetComponent<SpriteRenderer>();
		render.color = new Color(1f,1f,1f,0);
	}
	
	void Start()
	{
		MyCoroutine.start( flashing() );
	}
	
	//点滅処理
	IEnumerator flashing()
	{
		// Starting above flashingTime makes the first frame clamp and reverse, so the fade begins
		// at full alpha and goes down. A full cycle lasts 2 * flashingTime, one second by default.
		float i = 1.0f;
		bool reverse = false;
		while( render != null )
		{
			if(!reverse){
				i += Time.deltaTime;
				if( i > flashingTime )
				{
					i = flashingTime;
					reverse =true;
				}
			}else{
				i -= Time.deltaTime;
				if( i < 0 )
				{
					i = 0;
					reverse = false;
				}
			}

			if(i > 0){
				render.color = new Color(1f,1f,1f,i / flashingTime);
			}
			else
			{
				render.color = new Color(1f,1f,1f,0);
			}
			
			yield return 0;
		}
	}
}
