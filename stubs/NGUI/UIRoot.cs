// Stand-in for NGUI's UIRoot: a fixed-height UI root; UI units per screen pixel.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 640;

	public float pixelSizeAdjustment
	{
		get { return (float)manualHeight / Screen.height; }
	}
}
