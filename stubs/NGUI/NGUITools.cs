// Stand-in for NGUI's NGUITools: the helpers the scripts call.
using UnityEngine;

public static class NGUITools
{
	// A copy of prefab placed under parent at its origin, on the parent's layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// Adds adjustment to the depth of every widget on go and below it; returns how many changed.
	public static int AdjustDepth(GameObject go, int adjustment)
	{
		if (go == null) return 0;
		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);
		foreach (UIWidget w in widgets) w.depth += adjustment;
		return widgets.Length;
	}
}
