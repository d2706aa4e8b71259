// Stands in for the T-Rank SDK's Unity API (jp.co.tricomb.trank). No network: each call logs what
// it would do, and sendScore keeps each score it was given in SentScores (cleared by
// EngineHost.Reset).
using System.Collections.Generic;
using UnityEngine;

namespace jp.co.tricomb.trank
{
	public enum TRScoreOrder { TRSCORE_ORDER_LARGE }

	public class TRBoardUnity
	{
		public string boardId;
		public string title;
		public TRScoreOrder order;
		public string unit;

		public static TRBoardUnity getNumberBoard(string boardId, string title, TRScoreOrder order, string unit, int decimalDigits)
		{
			return new TRBoardUnity { boardId = boardId, title = title, order = order, unit = unit };
		}
	}

	public static class TRankUnity
	{
		public static readonly List<(string BoardId, long Score)> SentScores = new List<(string BoardId, long Score)>();

		static TRankUnity()
		{
			EngineHost.OnReset += () => SentScores.Clear();
		}

		public static void readyTRank(string appId, string appKey, TRBoardUnity[] boards, string inviteMessage, string twitterKey, string twitterSecret, bool debug)
		{
			foreach (TRBoardUnity b in boards)
				Debug.Log("[T-Rank] board " + b.boardId + " \"" + b.title + "\" " + b.order + " unit " + b.unit);
			Debug.Log("[T-Rank] ready for app " + appId + (debug ? " (debug)" : ""));
		}

		public static void presentRanking(bool animated)
		{
			Debug.Log("[T-Rank] would present the ranking");
		}

		public static void sendScore(long score, string boardId)
		{
			SentScores.Add((boardId, score));
			Debug.Log("[T-Rank] would send score " + score + " to board " + boardId);
		}
	}
}
