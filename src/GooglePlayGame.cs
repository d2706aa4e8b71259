using UnityEngine;
using System;

/// <summary>
/// Google Play Games sign-in, scores and achievements through the Social API, the Android twin of
/// iOSGameCenter. Posts are sent at once; while signed out the service answers failure and the post
/// is dropped.
/// </summary>
public class GooglePlayGame : MonoBehaviour
{
	private bool waitingForAuth;

	public bool isLogined { get{ return Social.localUser.authenticated; } }

	/// <summary>
	/// Signs in; the callback is not called while a sign-in is in flight or already done.
	/// </summary>
	public void logIn(Action<bool> callback)
	{
		if (waitingForAuth) return;
		if (Social.localUser.authenticated) return;

		Debug.Log("GooglePlayGame Login");

		waitingForAuth = true;

		Social.localUser.Authenticate(
			(bool success) =>
			{
				Debug.Log("GooglePlayGame Login " + (success ? "Successed" : "Failed"));
				waitingForAuth = false;
				callback(success);
			}
		);
	}

	/// <summary>
	/// The Social API has no sign-out.
	/// </summary>
	public void logOut()
	{
	}

	public void postScore(string scoreboard_ID, long score)
	{
		Social.ReportScore(score, scoreboard_ID,
			(bool success) =>
			{
				Debug.Log("GooglePlayGame postScore " + scoreboard_ID + " " + score + (success ? " Successed" : " Failed"));
			}
		);
	}

	/// <summary>
	/// Reported as 100 percent progress, which completes the achievement.
	/// </summary>
	public void postAchievement(string achievement_ID)
	{
		Social.ReportProgress(achievement_ID, 100.0,
			(bool success) =>
			{
				Debug.Log("GooglePlayGame postAchievement " + achievement_ID + (success ? " Successed" : " Failed"));
			}
		);
	}

	/// <summary>
	/// Opens the leaderboards; scoreboard_ID is not used.
	/// </summary>
	public void viewScoreBoard(string scoreboard_ID)
	{
		if (!Social.localUser.authenticated)
		{
			return;
		}

		Debug.Log("GooglePlayGame viewScoreBoard");

		Social.ShowLeaderboardUI();
	}

	public void viewAchievementBoard()
	{
		if (!Social.localUser.authenticated)
		{
			return;
		}

		Debug.Log("GooglePlayGame viewAchievementBoard");

		Social.ShowAchievementsUI();
	}
}
