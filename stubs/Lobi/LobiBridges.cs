// Stands in for the Lobi SDK's Unity bridges (Kayac.Lobi.SDK). No network: the player is never
// signed up, so IsReady stays false; each call logs what it would do, and SendRanking keeps each
// score it was given in SentScores (cleared by EngineHost.Reset).
using System.Collections.Generic;
using UnityEngine;

namespace Kayac.Lobi.SDK
{
	public static class LobiCoreBridge
	{
		// Not signed in.
		public static bool IsReady()
		{
			return false;
		}
	}

	public static class LobiCoreAPIBridge
	{
		// No account is made, so no answer reaches callbackMethodName.
		public static void SignupWithBaseName(string gameObjectName, string callbackMethodName, string baseName)
		{
			Debug.Log("[Lobi] would sign up as \"" + baseName + "\" (reply to " + gameObjectName + "." + callbackMethodName + ")");
		}
	}

	public static class LobiRankingBridge
	{
		public static void PresentRanking()
		{
			Debug.Log("[Lobi] would present the ranking");
		}
	}

	public static class LobiRankingAPIBridge
	{
		public static readonly List<(string RankingId, long Score)> SentScores = new List<(string RankingId, long Score)>();

		static LobiRankingAPIBridge()
		{
			EngineHost.OnReset += () => SentScores.Clear();
		}

		public static void SendRanking(string gameObjectName, string callbackMethodName, string rankingId, long score)
		{
			SentScores.Add((rankingId, score));
			Debug.Log("[Lobi] would send score " + score + " to ranking " + rankingId);
		}
	}
}
