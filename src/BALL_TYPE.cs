/// <summary>
/// ボールのタイプ
/// </summary>
public enum BALL_TYPE
{
	/// <summary>
	/// NONE is zero, so a default BALL_TYPE value means no ball type.
	/// </summary>
	NONE = 0,
	NORMAL_BALL,
	BACKSPIN_BALL,
	PRECIPITATE_BALL,
	WATER_BALL,
	HEAVY_BALL,
	BOMBER_BALL,
}
