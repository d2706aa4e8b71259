/*
 * Board ID strings used by RankingManager and TRankRanking: Lobi boards for total score and
 * completed stars, and T-Rank boards for the same two.
 */
using UnityEngine;

public class RankinbBoardID 
{
	/* ----------------------------------
	 *  Lobi ランキングID
	 *  
	 */
	public static string Lobi_TotalScoreBoard = "PiyogolfTotalScore";
	public static string Lobi_CompStarBoard = "PiyogolfCompStars";

//  T-Rank名前
	public static string TRank_TotalScoreBoard = "piyogolf_trank_total_score_rank";
	public static string TRank_CompStarBoard = "piyogolf_trank_comp_star_rank";
}
