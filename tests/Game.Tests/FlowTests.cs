using UnityEngine;
using Xunit;

// Jobs 1 and 4: the boot, the window stack and the back key.
public class FlowTests : Play
{
	[Fact]
	public void BootReachesStageSelectWithTheManagersKept()
	{
		Assert.StartsWith("scenes: StageSelectManager", Run("screen"));
		Assert.NotNull(Singleton<FsmEventConnection>.Instance);
		Assert.NotNull(Singleton<LevelManager>.Instance);
		Assert.NotNull(Singleton<AudioManager>.Instance);
		Assert.Equal(5, Singleton<HeartManager>.Instance.currentHeart());
	}
}
