/*
 * Holds the ball type assigned in the Inspector so a ChoiceBallButton can learn which ball it
 * stands for.
 */
using UnityEngine;

[AddComponentMenu("NGUIWindow/ChoiceBallIdentification")]
public class ChoiceBallIdentification : MonoBehaviour
{
	[SerializeField]
	public BALL_TYPE	ballType;

	public BALL_TYPE	getChoiceBallType()
	{
		return ballType;
	}
}
