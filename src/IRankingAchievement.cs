using UnityEngine;

/// <summary>
/// Common contract for the Game Center and Google Play ranking and achievement posters.
/// </summary>
public abstract class IRankingAchievement : MonoBehaviour {

	public abstract bool isLogined();

	public abstract void postTotalScore(int totalScore);

	public abstract void postStarNum(int totalStarNum, int compStartNum);

	public abstract void postStageClear(int stageNum);

	public abstract void postItemUsed(SPECIAL_ITEMS item);

	public abstract void viewRankingBoard();

	public abstract void viewAchievementBoard();
}
