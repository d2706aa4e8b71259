// Stands in for the Fello push SDK's component (FelloPush). No device notification: scheduling logs
// the message, time and id and keeps it in Scheduled until it is cancelled (Scheduled is cleared by
// EngineHost.Reset).
using System;
using System.Collections.Generic;
using UnityEngine;

public class FelloPush : MonoBehaviour
{
	public static readonly List<(string Id, string Message, DateTime Time)> Scheduled = new List<(string Id, string Message, DateTime Time)>();

	static FelloPush()
	{
		EngineHost.OnReset += () => Scheduled.Clear();
	}

	// A new notification replaces a pending one with the same id.
	public void ScheduleLocalNotification(string message, DateTime time, string id)
	{
		Scheduled.RemoveAll(n => n.Id == id);
		Scheduled.Add((id, message, time));
		Debug.Log("[FelloPush] would notify " + id + " at " + time.ToString("u") + ": " + message);
	}

	public void CancelLocalNotification(string id)
	{
		int removed = Scheduled.RemoveAll(n => n.Id == id);
		Debug.Log("[FelloPush] cancel " + id + (removed > 0 ? "" : " (none pending)"));
	}
}
