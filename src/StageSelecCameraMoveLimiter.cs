/*
 * Sets the main camera's ScrollMoveCamera horizontal range once at start. The left limit comes
 * from the left edge of the first map sprite, and the right limit from the right edge of the
 * uncleared or cleared final map, chosen by LevelManager.allStageCleared.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class StageSelecCameraMoveLimiter : MonoBehaviour {

	[SerializeField, Label("マップ左端")]
	private GameObject firstMapObject;
	[SerializeField, Label("未クリア マップ右端")]
	private GameObject unclearedFinalMapObject;
	[SerializeField, Label("クリア後 マップ右端")]
	private GameObject clearedFinalMapObject;

	[SerializeField, Label("マップ端バウンス量")]
	private float bounceX = 0.8f;

	// Use this for initialization
	void Start () {
		// orthographicSize is half the view height, and multiplying by width/height gives half the
		// view width, e.g. size 5 on 1920×1080 gives about 8.89 units.
		float halfOrthographicSize = Camera.main.orthographicSize;
		float halfOrthographicSizeX = (float)Screen.width/(float)Screen.height * halfOrthographicSize;

		float limiterLeft = 0f;
		float limiterRight = 0f;

		// first map 
		Sprite firstMapSprite = firstMapObject.GetComponent<SpriteRenderer>().sprite;
		float firstMapX = firstMapSprite.rect.width * firstMapObject.transform.localScale.x;
		// Pixel width times scale, halved and times 0.01, gives the sprite's half width in world
		// units at 100 pixels per unit. Adding the half view width keeps the view inside the edge.
		float limitX1 = firstMapObject.transform.position.x - firstMapX*0.5f*0.01f;
		limiterLeft = limitX1 + halfOrthographicSizeX;

		// final map
		GameObject finalMapObject = null;
		if (!Singleton<LevelManager>.Instance.allStageCleared()) {
			finalMapObject = unclearedFinalMapObject;
		} else {
			finalMapObject = clearedFinalMapObject;
		}
		Sprite finalMapSprite = finalMapObject.GetComponent<SpriteRenderer>().sprite;
		float finalMapX = finalMapSprite.rect.width * finalMapObject.transform.localScale.x;
		float limitX2 = finalMapObject.transform.position.x + finalMapX*0.5f*0.01f;
		limiterRight = limitX2 - halfOrthographicSizeX;

		// limitting
		ScrollMoveCamera cam = Camera.main.GetComponent<ScrollMoveCamera>();
		cam.moveMin = new Vector2(limiterLeft, 0f);
		cam.moveMax = new Vector2(limiterRight, 0f);
		cam.bounceStartDistance = bounceX;
	}
	
}
