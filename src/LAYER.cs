/// <summary>
/// Layer numbers, the same as LayerName.
/// </summary>
public enum LAYER
{
	PLAYER      = LayerName.PlayerLayer,	// 8
	// A ball inside the hole area; still within the hole checks' mask (8, 17, 18).
	TOUCH_AREA  = LayerName.CheckHoleLayer,	// 17
}
