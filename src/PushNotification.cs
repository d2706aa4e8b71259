/*
 * Schedules and cancels local notifications through a FelloPush component fetched from the same
 * GameObject in Start; each method logs an error and does nothing if that component is missing.
 */
using System;
using UnityEngine;

public class PushNotification : Singleton<PushNotification>
{
	private FelloPush fello;
	
	void Start()
	{
		Awake ();
		
		fello = GetComponent<FelloPush>();
	}
	
	public void localMessageDays(string ID, string message, int afterDays)
	{
		if (fello == null)
		{
			Debug.LogError("pushNotification Erro : not initialize Fello");
			
			return;
		}

		// The delay is added to the current UTC time: afterDays 3 schedules the message 72 hours
		// ahead.
		DateTime time = DateTime.UtcNow;
		time = time.AddDays(afterDays);
		
		Debug.Log("pushNotification: " + message);
		
		// Cancelling the same ID first makes a repeat call replace the earlier message rather than
		// add another.
		fello.CancelLocalNotification(ID);
		fello.ScheduleLocalNotification(message, time, ID);
	}
	
	public void localMessageSecond(string ID, string message, int afterSeconds)
	{
		if (fello == null)
		{
			Debug.LogError("pushNotification Erro : not initialize Fello");
			
			return;
		}

		DateTime time = DateTime.UtcNow;
		time = time.AddSeconds(afterSeconds);
		
		Debug.Log("pushNotification: " + message);
		
		fello.CancelLocalNotification(ID);
		fello.ScheduleLocalNotification(message, time, ID);
	}
	
	/*
	 *  プッシュ予約されているメッセージを削除
	 */
	public void cancelLocalMessage(string ID)
	{
		if (fello == null)
		{
			Debug.LogError("pushNotification Erro : not initialize Fello");
			
			return;
		}
		
		fello.CancelLocalNotification(ID);
	}
}
