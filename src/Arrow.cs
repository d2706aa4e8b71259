/*
 * Draws a three-piece arrow, sizes it to a vector's length, turns it to point along that vector
 * and shows one of two sprite sets depending on a flag. The pieces form a chain in which each one
 * is the child of the one before. Awake caches the renderers and each piece's natural width in
 * scene units. directionOfArrow relies on those cached values, so it only works after Awake has
 * run.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	private GameObject part0;
	private GameObject part1;
	private GameObject part2;
	private SpriteRenderer render0;
	private SpriteRenderer render1;
	private SpriteRenderer render2;
	private Vector2 part0size;
	private Vector2 part1size;
	private Vector2 part2size;
	private float currentLength;

	public Sprite[] enableSprites = new Sprite[3];
	public Sprite[] disableSprites = new Sprite[3];

	/// <summary>
	/// The widths come from whatever sprites the pieces have at Awake, so swapping sprites later
	/// does not change the lengths used for fitting.
	/// </summary>
	void Awake() {
		part0 = transform.GetChild(0).gameObject;
		part1 = part0.transform.GetChild(0).gameObject;
		part2 = part1.transform.GetChild(0).gameObject;

		render0 = part0.GetComponent<SpriteRenderer>();
		render1 = part1.GetComponent<SpriteRenderer>();
		render2 = part2.GetComponent<SpriteRenderer>();

		part0size = new Vector2(part0.GetComponent<SpriteRenderer>().sprite.textureRect.width, part0.GetComponent<SpriteRenderer>().sprite.textureRect.height);
		part0size = TextureSize.pixelSizeToSceneSize(part0size);

		part1size = new Vector2(part1.GetComponent<SpriteRenderer>().sprite.textureRect.width, part1.GetComponent<SpriteRenderer>().sprite.textureRect.height);
		part1size = TextureSize.pixelSizeToSceneSize(part1size);

		part2size = new Vector2(part2.GetComponent<SpriteRenderer>().sprite.textureRect.width, part2.GetComponent<SpriteRenderer>().sprite.textureRect.height);
		part2size = TextureSize.pixelSizeToSceneSize(part2size);
	}

	/// <summary>
	/// Both sprite arrays need at least three entries, one for each piece, in chain order.
	/// </summary>
	public void directionOfArrow(Vector2 vec, bool enable) {
		if(enable) {
			render0.sprite = enableSprites[0];
			render1.sprite = enableSprites[1];
			render2.sprite = enableSprites[2];
		} else {
			render0.sprite = disableSprites[0];
			render1.sprite = disableSprites[1];
			render2.sprite = disableSprites[2];
		}

		float length = vec.magnitude;
		float imgLength = part0size.x + part1size.x + part2size.x;

		// A short vector shrinks the whole arrow along x. For example, a natural length of 1.0 and
		// a vector length of 0.5 give a root x scale of 0.5. The child scales are reset here
		// because a previous stretch may have changed them. A zero vector gives scale 0.
		if(length <= imgLength) {
			transform.localScale = new Vector3(length / imgLength, 1.0f, 1.0f);
			part1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			part2.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		} else {
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			// Only the middle part stretches. The tip is a child of it, so it gets 1/part1Scale to
			// keep its natural length. Example: parts 0.2, 0.5 and 0.3 with length 1.5 give
			// part1Scale 2 and a tip scale of 0.5.
			float part1Scale = (length - part0size.x - part2size.x) / part1size.x;
			part1.transform.localScale = new Vector3(part1Scale, 1.0f, 1.0f);
			part2.transform.localScale = new Vector3(1.0f / part1Scale, 1.0f, 1.0f);
		}

		// Vector2.Angle only returns 0 to 180, so downward vectors are mirrored. For example,
		// (0,-1) gives 90, which becomes 270.
		float angle = Vector2.Angle(Vector2.right, vec.normalized);
		angle = (vec.y < 0) ? 360 - angle : angle;
		transform.localEulerAngles = new Vector3(0.0f, 0.0f, angle);
	}
}
