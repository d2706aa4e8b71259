/*
 * Contract for ranking providers: initialize first, then post scores and show boards.
 */
using UnityEngine;

public abstract class IRanking : MonoBehaviour {

	public abstract void initialize();
	
	public abstract void viewRankingBoard();
	
	public abstract void postScore(string rankingID, long score);
}
