/*
 * Fits the sky and background layers to the stage size once at start, then moves the layers
 * sideways with the camera at different fractions of its movement every frame. The layers and the
 * stage size come from the StageFieldSetting on the same object.
 */
using UnityEngine;

public class BackGroundMove : MonoBehaviour {

	[SerializeField]
	private float maxGroundHeightScale = 1.0f;

	private StageFieldSetting stageSetting;
	private Camera cam;

	private void Start() 
	{
		stageSetting = GetComponent<StageFieldSetting>();
		cam = Camera.main;

		Vector2 stageSize = stageSetting.stageSizeData;

		if(stageSetting.sky.gameObj != null) {
			stageSetting.sky.gameObj.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
			Sprite skySprite = stageSetting.sky.gameObj.GetComponent<SpriteRenderer>().sprite;
			// The sky is scaled to 105% of the stage size, measured against its sprite's pixel
			// rect.
			stageSetting.sky.gameObj.transform.localScale = new Vector3(
				stageSize.x * 1.05f / skySprite.rect.width,
				stageSize.y * 1.05f / skySprite.rect.height,
				0.0f
			);
		}

		if(stageSetting.backGrounds.Length > 0) {
			GameObject ground = stageSetting.backGrounds[0].gameObj;
			if(ground != null) {
				Sprite groundSprite = ground.GetComponent<SpriteRenderer>().sprite;
				// The scale is computed from the first layer only and applied to every layer. The
				// height ratio is capped at maxGroundHeightScale, and the larger of the two ratios
				// is used.
				float scaleX = stageSize.x / groundSprite.rect.width;
				float scaleY = Mathf.Clamp(stageSize.y / groundSprite.rect.height, 0.0f, maxGroundHeightScale);
				float scale = (scaleX > scaleY) ? scaleX : scaleY;
				for(int i = 0 ; i < stageSetting.backGrounds.Length ; ++i) {
					Sprite sprite = stageSetting.backGrounds[i].gameObj.GetComponent<SpriteRenderer>().sprite;
					stageSetting.backGrounds[i].gameObj.transform.localScale = new Vector3(scale, scale, 0.0f);
					// Treating 100 pixels as one unit, this lifts each layer by half its scaled
					// height.
					stageSetting.backGrounds[i].gameObj.transform.localPosition = new Vector3(0.0f, sprite.rect.height / 100.0f * scale * 0.5f, 0.0f);
				}
			}
		}
	}

	private void LateUpdate()
	{
		Vector3 cameraPos = cam.transform.position;

		int backGroundsNum = stageSetting.backGrounds.Length;
		// With 2 layers the factor is 1/8, so layer 0 moves 1/8 of the camera's x and layer 1
		// moves 2/8. With no layers the loop does not run.
		float movementScale = 1.0f / (backGroundsNum * 4);
		for(int i = 0 ; i < backGroundsNum ; ++i) {
			GameObject bg = stageSetting.backGrounds[i].gameObj;
			if (bg != null) {
				Vector3 pos = bg.transform.position;
				pos.x = cameraPos.x * movementScale * (i+1);
				bg.transform.position = pos;
			}
		}
	}
}
