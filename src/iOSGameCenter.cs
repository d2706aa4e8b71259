/*
 * Wraps Unity's Social API for Game Center: logins call Authenticate directly, while score and
 * achievement posts are queued and sent from Update. Update sends at most one queued item per
 * frame, and only when the local user is authenticated and no earlier request is still waiting, so
 * posts made before login are held until login succeeds and then go out one at a time in queue
 * order. Each completion callback clears waitingForPost whether the report succeeded or failed.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using System.Collections.Generic;

public class iOSGameCenter : MonoBehaviour
{	
	/// <summary>
	/// True from an Authenticate call until its callback runs, so overlapping logIn calls are
	/// ignored.
	/// </summary>
	private bool waitingForAuth;
	
	/// <summary>
	/// True while one report is in flight; Update sends nothing more until that report's callback
	/// resets it.
	/// </summary>
	private bool waitingForPost;
	
	/// <summary>
	/// First-in, first-out list of pending reports; it keeps growing without sending while the user
	/// is not authenticated.
	/// </summary>
	private Queue<PostData> postDataQueue = new Queue<PostData>();
	
	private enum PostTypeEnum 
	{
		ScoreType,
		GetAchievement,
		AchievementPoint,
		UnlockAchievement
	}
	
	private class PostData
	{
		public PostTypeEnum type;
		
		public string id;
		
		/// <summary>
		/// The score for ScoreType, the progress for AchievementPoint, and 0 for the other two
		/// types.
		/// </summary>
		public long data;
		
		public PostData(PostTypeEnum t, string i, long d){ type = t; id = i; data = d; }
	}
	
	/* isLogined(prop)
	 * 
	 *  If logincompleted，Return true，If not，Return false
	 */
	public bool isLogined { get{ return Social.localUser.authenticated; } }
	
	/* Login(f)
	 * 
	 *  log inGameCenter
	 */
	public void logIn(Action<bool> callback)
	{
		// If a login is already pending or done, this returns without invoking callback, so the
		// caller gets no answer in those cases.
		if (waitingForAuth) return;
		if (Social.localUser.authenticated) return;
		
		Debug.Log("GameCenter Login");
		
		waitingForAuth = true;
		
		Social.localUser.Authenticate(
			(bool success) => 
			{
				if (success)
				{
					Debug.Log("GameCenter Login Successed");
				}
				else
				{
					Debug.LogWarning("GameCenter Login Failed");
				}
				
				// Cleared before callback runs, so a retry started from inside callback is
				// accepted.
				waitingForAuth = false;
				
				callback(success);
			}
		);
	}
	
	/* Logout(f)
	 * 
	 *  logoutGameCenter。
	 *  　Logout function cannot open
	 */
	public void logOut()
	{
	}
	
	/* postScore(f)
	 * 
	 *  Sending scores
	 */
    public void postScore(string scoreboard_ID, long score)
	{
		// Only queues the score; nothing is sent until Update runs while the user is
		// authenticated.
		postDataQueue.Enqueue(new PostData(PostTypeEnum.ScoreType, scoreboard_ID, score));
	}
	
	/* viewScoreBoard(f)
	 * 
	 *  Open ranking
	 *  
	 *  　※scoreboard_ID is not used。
	 */
	public void viewScoreBoard(string scoreboard_ID = "")
	{
		// Without authentication this is a silent no-op and no login is attempted.
		if (!Social.localUser.authenticated)
		{
			return;
		}
		
	    Debug.Log("GameCenter viewScoreBoard");
		
	    Social.ShowLeaderboardUI();
	}
	
	/* postAchievement(f)
	 * 
	 *  Achievements通知
	 */
    public void postAchievement(string achievement_ID)
	{
		postDataQueue.Enqueue(new PostData(PostTypeEnum.GetAchievement, achievement_ID, 0));
	}
	
	/* postAchievementPoint(f)
	 * 
	 *  progressAchievements通知
	 */
	public void postAchievementPoint(string achievement_ID, int point)
	{
		// point becomes the progress value sent, so 50 reports 50.0.
		postDataQueue.Enqueue(new PostData(PostTypeEnum.AchievementPoint, achievement_ID, point));
	}
	
	/* unlockAchievement(f)
	 * 
	 *  ロックされたAchievements通知
	 */
	public void unlockAchievement(string achievement_ID)
	{
		postDataQueue.Enqueue(new PostData(PostTypeEnum.UnlockAchievement, achievement_ID, 0));
	}
	
	/* viewAchievementBoard(f)
	 * 
	 *  Achievements一覧を見る
	 */
    public void viewAchievementBoard()
	{
		if (!Social.localUser.authenticated)
		{
			return;
		}
		
	    Debug.Log("GameCenter viewAchievementBoard");
		
	    Social.ShowAchievementsUI();
	}

	void Awake()
	{
	}
	
	void Update()
	{
		if (!Social.localUser.authenticated)
		{
			return;
		}
		
		if (waitingForPost)
		{
			return;
		}
		
		if (postDataQueue.Count == 0)
		{
			return;
		}
				
		// Dequeued before sending, so a failed report is logged and dropped, not retried.
		PostData data = postDataQueue.Dequeue();
		
		if (data.type == PostTypeEnum.ScoreType)
		{
			waitingForPost = true;
			
			Social.ReportScore(data.data, data.id,
				(bool success) => 
				{
					if (success)
					{
						Debug.Log("GameCenter postScore Successed");
					}
					else
					{
						Debug.LogWarning("GameCenter postScore Failed");
					}
					
					waitingForPost = false;
				}
			);
		}
		else if (data.type == PostTypeEnum.GetAchievement)
		{
			waitingForPost = true;
			
			// Progress 100.0 marks the achievement as complete.
			Social.ReportProgress(data.id, 100.0,
				(bool success) => 
				{
					if (success)
					{
						Debug.Log("GameCenter postAchievement Successed");
					}
					else
					{
						Debug.LogWarning("GameCenter postAchievement Failed");
					}
					
					waitingForPost = false;
				}
			);
		}
		else if (data.type == PostTypeEnum.AchievementPoint)
		{
			waitingForPost = true;
			
			Social.ReportProgress(data.id, data.data,
				(bool success) => 
				{
					if (success)
					{
						Debug.Log("GameCenter postAchievementPoint Successed");
					}
					else
					{
						Debug.LogWarning("GameCenter postAchievementPoint Failed");
					}
					
					waitingForPost = false;
				}
			);
		}
		else if (data.type == PostTypeEnum.UnlockAchievement)
		{
			waitingForPost = true;
			
			// Sends progress 0 for the ID, unlike GetAchievement's 100.0.
			Social.ReportProgress(data.id, 0,
				(bool success) => 
				{
					if (success)
					{
						Debug.Log("GameCenter unlockAchievement Successed");
					}
					else
					{
						Debug.LogWarning("GameCenter unlockAchievement Failed");
					}
					
					waitingForPost = false;
				}
			);
		}
	}
}
