/*
 * Play button of the add-ball window. On click it finds the window manager by tag and sends
 * ADDBALL_OK with the currently chosen ball type.
 */
using UnityEngine;

[AddComponentMenu("NGUIWindow/AddBallPlayButton")]
public class AddBallPlayButton : NGUIButton
{
	protected override void	clickedEvent()
	{
		AddBallConfirmWindowManager	windowManager = GameObject.FindGameObjectWithTag("ConfirmAddBallWindowManager").GetComponent<AddBallConfirmWindowManager>();
		BALL_TYPE	choicedBall = windowManager.choicedBall;
		FsmEventConnection.Instance.sendFSMGlobalEvent((int)GlobalEvent.ADDBALL_OK, (int)choicedBall);
		return;
	}
}
