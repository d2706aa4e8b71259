using UnityEngine;

/// <summary>
/// Converts pixel sizes to scene units at 100 pixels per unit, so 256 by 128 becomes 2.56 by 1.28.
/// </summary>
public class TextureSize {

	// ピクセルサイズをシーンサイズに変換
	public static Vector2 pixelSizeToSceneSize(Vector2 pixelSize){
		float pixelCof = 0.01f;

		Vector2 sceneSize = new Vector2(pixelSize.x * pixelCof, pixelSize.y * pixelCof);

		return sceneSize;
	}
}
