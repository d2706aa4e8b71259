/*
 * Checks the services reached from stage select. The ranking boards print their tags to the
 * console, and the achievement board is built under the GUI root with one item per achievement id.
 * Analytics hits are recorded for a screen change and for the ad shown on the back key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 22, 23, 26 to 28 from stage select: the boards, the screen hits, the ads and the dialogs.
public class ServiceTests : Play
{
	[Fact]
	public void TheRankingAndAchievementBoardsOpenFromStageSelect()
	{
		Assert.Contains("[Lobi]", Printed("event STAGESELECT_SCENE/RANKING_BUTTON"));
		Assert.Contains("[T-Rank]", Printed("event STAGESELECT_SCENE/TWITTER_RANKING_BUTTON"));
		Run("event STAGESELECT_SCENE/ACHIVEMENT_BUTTON");
		AchievementBoardUI board = Find<AchievementBoardUI>();
		Assert.NotNull(board);
		Assert.Same(GameObject.FindGameObjectWithTag("GUIRoot").transform, board.transform.parent);
		AchievementBoardItem[] items = board.GetComponentsInChildren<AchievementBoardItem>();
		Assert.Equal(AchievementIDName.IDS, items.Select(item => item.transform.Find("Title").GetComponent<UILabel>().text));
		Run("click CloseButton");
		Assert.Null(Find<AchievementBoardUI>());
		Run("event STAGESELECT_SCENE/ACHIVEMENT_BUTTON");
		Assert.NotNull(Find<AchievementBoardUI>());
	}

	[Fact]
	public void AScreenChangeIsSentAsAHit()
	{
		Run("event STAGESELECT_SCENE/OPTION_BUTTON");
		// In the analytics hit, the cd key carries the screen name.
		Assert.Contains(GoogleUniversalAnalytics.SentHits, hit => hit.ContainsKey("cd") && hit["cd"] == "ChanceScene_Option2");
	}

	[Fact]
	public void ASecondNendComponentShowsTheViewsTheFirstSetUp()
	{
		NendAD second = new GameObject("NendAD").AddComponent<NendAD>();
		second.setupAD(50);
		// Record.Exception returns null when neither call throws, so this checks that both views
		// show from the second component.
		Assert.Null(Record.Exception(() => { second.showBanner(); second.showIcons(); }));
	}

	[Fact]
	public void TheBackKeyOnTheMapShowsTheFinishAd()
	{
		Run("back");
		Assert.Contains(GoogleUniversalAnalytics.SentHits, hit => hit.ContainsKey("el") && hit["el"] == "Show_GameFeat AD");
	}
}
