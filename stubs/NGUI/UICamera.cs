// Stand-in for NGUI's UICamera. Its hit test is not modelled: Click(go) does what NGUI does once a
// touch has hit go and been released over it (the start's `click NAME` uses it).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// The touch being processed: the object it pressed.
	public class MouseOrTouch
	{
		public GameObject pressed;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static GameObject hoveredObject;

	static UICamera()
	{
		EngineHost.OnReset += () => { currentTouch = new MouseOrTouch(); hoveredObject = null; };
	}

	// Press and release over go: OnPress(true), OnPress(false), OnClick, as NGUI sends them.
	public static void Click(GameObject go)
	{
		currentTouch = new MouseOrTouch { pressed = go };
		hoveredObject = go;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		currentTouch = new MouseOrTouch();
		hoveredObject = null;
	}
}
