// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite): they hold the values the scripts set and
// read. Nothing is drawn and anchors do no layout; an anchor keeps its target and offsets.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	// One side's anchor: the object it follows and the pixel offset from it.
	[System.Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }
	}

	public AnchorPoint leftAnchor = new AnchorPoint(0f);
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	public int depth;
	public int width = 100;
	public int height = 100;
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color = new Color(color.r, color.g, color.b, value); }
	}

	// Anchors all four sides to go with these pixel offsets (new points, so copies never share them).
	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = go != null ? go.transform : null;
		leftAnchor = new AnchorPoint(0f) { target = t, absolute = left };
		bottomAnchor = new AnchorPoint(0f) { target = t, absolute = bottom };
		rightAnchor = new AnchorPoint(1f) { target = t, absolute = right };
		topAnchor = new AnchorPoint(1f) { target = t, absolute = top };
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
	public float fillAmount = 1f;
}
