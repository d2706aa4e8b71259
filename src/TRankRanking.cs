/*
 * Provides T-Rank ranking through IRanking, only in non-debug builds: in a debug build every
 * method returns without calling T-Rank.
 */
using UnityEngine;
using jp.co.tricomb.trank;

public class TRankRanking : IRanking
{	
	[SerializeField]
	private string appId = "YOUR_TRANK_APP_ID";
	[SerializeField]
	private string appKey = "YOUR_TRANK_APP_KEY";
	[SerializeField]
	private string twitterKey = "YOUR_TWITTER_CONSUMER_KEY";
	[SerializeField]
	private string twitterSecret = "YOUR_TWITTER_CONSUMER_SECRET";
	
	[SerializeField]
	private string inviteMessage = "一緒にひよこでゴルフしない？ \n[Android] https://play.google.com/store/apps/details?id=com.brarolor.PiyoGolf_Android \n[iOS] https://itunes.apple.com/jp/app/piyogorufu/id823318575?mt=8";
	
	public override void initialize()
	{
		if (!Debug.isDebugBuild)
		{
			// Registers both T-Rank boards under the RankinbBoardID names as number boards where
			// larger scores rank higher.
			TRBoardUnity[] boards = {
				TRBoardUnity.getNumberBoard(RankinbBoardID.TRank_TotalScoreBoard, "スコアランキング", TRScoreOrder.TRSCORE_ORDER_LARGE, "点", 0),
				TRBoardUnity.getNumberBoard(RankinbBoardID.TRank_CompStarBoard, "星３クリアランキング", TRScoreOrder.TRSCORE_ORDER_LARGE, "ステージ", 0)
			};
			
			// Inside this branch Debug.isDebugBuild is always false, so readyTRank receives false
			// as its last argument.
			TRankUnity.readyTRank(appId, appKey, boards, inviteMessage, twitterKey, twitterSecret, Debug.isDebugBuild);
			Debug.Log("T-Rank initialized");
		}
	}
	
	public override void viewRankingBoard()
	{
		if (!Debug.isDebugBuild)
		{
			TRankUnity.presentRanking(true);
		}
	}
	
	public override void postScore(string boardID, long score)
	{
		if (!Debug.isDebugBuild)
		{	
			// Argument order here is score first, then board ID, the reverse of postScore.
			TRankUnity.sendScore(score, boardID);
		}
	}
}
