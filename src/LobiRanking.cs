/*
 * Provides the Lobi ranking through IRanking: initialize signs up with defaultUserName when the
 * Lobi core bridge is not ready, and scores are sent to a board by its ID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Kayac.Lobi.SDK;

public class LobiRanking : IRanking
{	
	public string defaultUserName = "ひよたんく";
	
	public override void initialize()
	{
		if (!Kayac.Lobi.SDK.LobiCoreBridge.IsReady()) {
		  // The bridge is given this GameObject's name and a method name rather than a delegate.
		  LobiCoreAPIBridge.SignupWithBaseName(gameObject.name, "SignupWithBaseNameCallback", defaultUserName);
		}
		
		Debug.Log("Lobi initialized");
	}
	
	public override void viewRankingBoard()
	{
		LobiRankingBridge.PresentRanking();
	}
	
	public override void postScore(string boardID, long score)
	{
		// The result comes back by name to SendRankingCallback below, which only logs the message;
		// nothing is retried.
		LobiRankingAPIBridge.SendRanking(this.name, "SendRankingCallback", boardID, score);
	}
	
	private void SendRankingCallback (string message)
	{
		Debug.Log(message);
	}
	
	private Dictionary<string, string> parseResultMessage(string message)
	{
		Dictionary<string, string> result = new Dictionary<string, string>();
		
		message = message.Replace("\"", string.Empty);
		message = message.Replace(" ", string.Empty);
		message = message.Replace("{", string.Empty);
		message = message.Replace("}", string.Empty);
		
		string[] pears = message.Split(',');
		foreach (string pair in pears)
		{
			string[] keyAndVal = pair.Split(':');
			result[keyAndVal[0]] = keyAndVal[1];
		}
		
		return result;
	}
	
	private class RankingPostData
	{
		public string boardId;
		public long score;
		
		public RankingPostData(string id, long s)
		{
			boardId = id;
			score = s;
		}
	}
}
