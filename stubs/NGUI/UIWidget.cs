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
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();

	public int depth;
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
		leftAnchor = new AnchorPoint { target = t, absolute = left };
		bottomAnchor = new AnchorPoint { target = t, absolute = bottom };
		rightAnchor = new AnchorPoint { target = t, absolute = right };
		topAnchor = new AnchorPoint { target = t, absolute = top };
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
