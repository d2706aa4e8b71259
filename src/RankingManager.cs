/*
 * Routes score and star posts and board views to one of two IRanking providers set in the
 * Inspector: lobiRanking for the first region's methods, trankRanking for the Twitter ones.
 */
using UnityEngine;

public class RankingManager : Singleton<RankingManager>
{
#region Sync Function
	
	[SerializeField]
	private IRanking lobiRanking;
	
	[SerializeField]
	private IRanking trankRanking;
	
	/* postStageScore(l)
	 * 
	 *  Lobiランキングにデータを転送
	 */
	public void postStageScore(int score)
	{
		// The int score widens to long for IRanking.postScore.
		lobiRanking.postScore(RankinbBoardID.Lobi_TotalScoreBoard, score);
	}
	
	/* postStarCount(l)
	 * 
	 *  Lobiランキングにデータを転送
	 */
	public void postStarCount(int totalStarCount, int compStarCount)
	{
		lobiRanking.postScore(RankinbBoardID.Lobi_CompStarBoard, compStarCount);
	}
	
	/* viewRankingBoard(l)
	 * 
	 *  Lobiランキングボードを見る
	 */
	public void viewRankingBoard()
	{
		lobiRanking.viewRankingBoard();
	}
	
#endregion
	
#region Twitter Ranking
	
	/* postStageScore(t)
	 * 
	 *  Twitterランキングにデータを転送
	 */
	public void postStageScoreTwitter(int score)
	{
		trankRanking.postScore(RankinbBoardID.TRank_TotalScoreBoard, score);
	}
	
	/* postStarCount(t)
	 * 
	 *  Twitterランキングにデータを転送
	 */
	public void postStarCountTwitter(int totalStarCount, int compStarCount)
	{
		trankRanking.postScore(RankinbBoardID.TRank_CompStarBoard, compStarCount);
	}
	
	/* viewRankingBoard(t)
	 * 
	 *  Twitterランキングボードを見る
	 */
	public void viewRankingBoardTwitter()
	{
		trankRanking.viewRankingBoard();	
	}
	
#endregion

	void Start()
	{
		// Both providers are initialized here, so each serialized field must be assigned in the
		// Inspector or Start throws.
		lobiRanking.initialize();
		trankRanking.initialize();
	}
}
