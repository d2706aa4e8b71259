using UnityEngine;

/// <summary>
/// 数学関数
/// </summary>
public class MathMy
{
	/// <summary>
	/// Angle of the direction from one point to the other, in radians (0 along +x, counter-clockwise).
	/// </summary>
	public static float AngleVecToVecRad(Vector2 from, Vector2 to)
	{
		return Mathf.Atan2(to.y - from.y, to.x - from.x);
	}

	/// <summary>
	/// The same angle in degrees.
	/// </summary>
	public static float AngleVecToVecDeg(Vector2 from, Vector2 to)
	{
		return AngleVecToVecRad(from, to) * Mathf.Rad2Deg;
	}
}
