/*
 * Drives one stage button on the select map. setupButton reads the stage's saved score from
 * LevelManager and sets the base sprite, collider, stars, flower and number display. playableStage
 * and stageClear reset the visuals, then run coroutines that shrink the Base child to zero scale,
 * swap the sprite and regrow it with its TweenScale. The Animator and collider stay off until that
 * tween restarts. myStageNum stays -1 until setupButton runs, and those two calls do nothing
 * before then.
 */
using UnityEngine;
using System.Collections;

public class StageButton : MonoBehaviour {

	[System.Serializable]
	public class StageSprites{
		public Sprite clearStageSprite;
		public Sprite nextStageSprite;
		public Sprite noPlayStageSprite;
	}
	public StageSprites stageSprite;

	[System.Serializable]
	public class StarSprites{
		public Sprite star1Sprite;
		public Sprite star2Sprite;
		public Sprite star3Sprite;
	}
	public StarSprites starSprite;


	[HideInInspector]
	public int myStageNum = -1;

	private GameObject baseObject;
	private GameObject flowerObject;
	private GameObject star1Object;
	private GameObject star2Object;
	private GameObject star3Object;

	public GameObject stageClearEffect;
	public GameObject stageClearEffectTriStar;

	// Use this for initialization
	void Awake () {
		// Each child path must exist under Base, since FindChild returns null otherwise and
		// reading .gameObject would throw.
		baseObject = transform.FindChild("Base/Base").gameObject;
		flowerObject = transform.FindChild("Base/Flower").gameObject;
		star1Object = transform.FindChild("Base/Star1").gameObject;
		star2Object = transform.FindChild("Base/Star2").gameObject;
		star3Object = transform.FindChild("Base/Star3").gameObject;
	}

	void Start () {

	}

	public void setupButton(int stageNum) {
		myStageNum = stageNum; 

		StageSaveData score = Singleton<LevelManager>.Instance.getStageScoreData(myStageNum);

		// A playable stage with star1 gets the cleared sprite, otherwise the next-stage sprite.
		// Only locked stages have their BoxCollider2D disabled.
		if (score.playable) {
			if (score.star1) {
				baseObject.GetComponent<SpriteRenderer>().sprite = stageSprite.clearStageSprite;
				GetComponent<BoxCollider2D>().enabled = true;
			} else {
				baseObject.GetComponent<SpriteRenderer>().sprite = stageSprite.nextStageSprite;
				GetComponent<BoxCollider2D>().enabled = true;
			}
		} else {
			baseObject.GetComponent<SpriteRenderer>().sprite = stageSprite.noPlayStageSprite;
			GetComponent<BoxCollider2D>().enabled = false;
		}

		star1Object.SetActive(score.star1);
		star2Object.SetActive(score.star2);
		star3Object.SetActive(score.star3);
		flowerObject.SetActive(score.starComp);

		SpriteNumber numberSprite = transform.FindChild("Number").GetComponent<SpriteNumber>();
		numberSprite.dispNumber(stageNum);
		
	}

	/// <summary>
	/// Puts the button in the locked look with all stars and the flower hidden, so the following
	/// motion starts from a blank state. The collider is left as it is.
	/// </summary>
	void resetGround() {
		if (myStageNum == -1) {
			return;
		}
		baseObject.GetComponent<SpriteRenderer>().sprite = stageSprite.noPlayStageSprite;
		star1Object.SetActive(false);
		star2Object.SetActive(false);
		star3Object.SetActive(false);
		flowerObject.SetActive(false);
	}

	public void playableStage() {
		if (myStageNum == -1) {
			return;
		}
		resetGround();
		StartCoroutine(stagePlayableMotion());
	}

	private IEnumerator stagePlayableMotion() {

		Animator animation = GetComponent<Animator>();
		animation.enabled = false;
		BoxCollider2D col = GetComponent<BoxCollider2D>();
		col.enabled = false;

		GameObject bases = transform.FindChild("Base").gameObject;
		bases.transform.localScale = Vector3.zero;
		baseObject.GetComponent<SpriteRenderer>().sprite = stageSprite.nextStageSprite;

		// Holds the zero-scale Base with its new sprite for one frame before the TweenScale
		// restarts.
		yield return 0;

		TweenScale tween = bases.GetComponent<TweenScale>();
		tween.enabled = true;
		tween.ResetToBeginning();
		animation.enabled = true;
		col.enabled = true;

	}


	public void stageClear() {
		if (myStageNum == -1) {
			return;
		}
		resetGround();
		StartCoroutine(stageClearMotion());
	}
	
	/// <summary>
	/// Re-reads the score so the stars match the data saved after clearing. When starComp is set it
	/// spawns the tri-star effect 0.3 units lower, otherwise the plain effect. It then waits 0.5
	/// seconds before regrowing Base.
	/// </summary>
	private IEnumerator stageClearMotion() {

		yield return 0;

		Animator animation = GetComponent<Animator>();
		animation.enabled = false;
		BoxCollider2D col = GetComponent<BoxCollider2D>();
		col.enabled = false;

		GameObject bases = transform.FindChild("Base").gameObject;
		bases.transform.localScale = Vector3.zero;

		StageSaveData score = Singleton<LevelManager>.Instance.getStageScoreData(myStageNum);
		baseObject.GetComponent<SpriteRenderer>().sprite = stageSprite.clearStageSprite;
		star1Object.SetActive(score.star1);
		star2Object.SetActive(score.star2);
		star3Object.SetActive(score.star3);
		flowerObject.SetActive(score.starComp);

		yield return 0;

		if (score.starComp) {
			Instantiate(stageClearEffectTriStar, gameObject.transform.position + new Vector3(0f,-0.3f), Quaternion.identity);
		} else {
			Instantiate(stageClearEffect, gameObject.transform.position, Quaternion.identity);
		}

		yield return new WaitForSeconds(0.5f);

		TweenScale tween = bases.GetComponent<TweenScale>();
		tween.enabled = true;
		tween.ResetToBeginning();
		animation.enabled = true;
		col.enabled = true;

	}
}
