using UnityEngine;

/// <summary>
/// The tips window with several images in a column; it shares the tips window's tag, events and
/// closing.
/// </summary>
public class TipsListWindowManager : TipsWindowManager
{
	// Distance between two images.
	[SerializeField]
	private float imageSpace = 400f;

	public void dispTips(Sprite[] images)
	{
		// Each image gets its own child under List, one below the other.
		Transform list = transform.FindChild("GUI/Items/Window/List");
		for(int i = 0; i < images.Length; i++)
		{
			GameObject obj = new GameObject("Tips" + i);
			obj.layer = list.gameObject.layer;
			obj.transform.parent = list;
			obj.transform.localPosition = new Vector3(0, -imageSpace * i, 0);
			obj.AddComponent<SpriteRenderer>().sprite = images[i];
		}
	}
}
