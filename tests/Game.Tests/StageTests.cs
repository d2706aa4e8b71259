using UnityEngine;
using Xunit;

// Jobs 5 to 9: a stage builds, a shot flies and stops, the hole clears the stage.
public class StageTests : Play
{
	[Fact]
	public void AHoleInOneClearsStageOneAndOpensTheClearWindow()
	{
		EnterStage(1);
		Assert.Contains("scenes: StageManager\n", Run("screen"));
		string screen = Run("drag " + BallOnScreen() + " 268 185\nwait 8\nscreen");
		Assert.Contains("scenes: StageManager | StageClearWindow\n", screen);
		Assert.Contains("STROKE:1", screen);
		Assert.True(Singleton<LevelManager>.Instance.getStageScoreData(1).star1);
		Assert.True(Singleton<LevelManager>.Instance.getStageScoreData(2).playable);
	}
}
