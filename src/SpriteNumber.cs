using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a number with digit sprites: one child with a SpriteRenderer per character ("Digit0",
/// "Digit1", ... from the left), centred on this object. A negative number starts with minusSprite.
/// </summary>
public class SpriteNumber : MonoBehaviour {

	// 0〜9の数字スプライト
	public Sprite[] numberSprites = new Sprite[10];
	// マイナス記号
	public Sprite minusSprite;
	// 桁の間隔（ローカル座標）
	public float digitSpace = 0.3f;

	private List<GameObject> digits = new List<GameObject>();

	public void dispNumber(int num) {
		// 前の表示を消す
		foreach (GameObject d in digits) {
			Destroy(d);
		}
		digits.Clear();

		string text = num.ToString();
		for (int i = 0; i < text.Length; i++) {
			GameObject d = new GameObject("Digit" + i);
			d.transform.parent = transform;
			d.transform.localPosition = new Vector3((i - (text.Length - 1) * 0.5f) * digitSpace, 0f, 0f);
			d.transform.localRotation = Quaternion.identity;
			d.transform.localScale = Vector3.one;
			d.layer = gameObject.layer;
			d.AddComponent<SpriteRenderer>().sprite = (text[i] == '-') ? minusSprite : numberSprites[text[i] - '0'];
			digits.Add(d);
		}
	}
}
