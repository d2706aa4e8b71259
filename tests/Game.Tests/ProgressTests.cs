/*
 * Checks hearts, the add-heart window, the daily coin bonus and coin purchases against saved
 * state. Each test starts on the map from a fresh save folder, with five hearts and ten coins as
 * the assertions show. Saved timestamps are rewritten through SaveManager before a quit and boot,
 * so the next start works from them.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 20, 21 and 24: hearts, saving, coins and the coin shop.
public class ProgressTests : Play
{
	[Fact]
	public void HeartsComeBackOneEach1200SecondsAndSurviveARestart()
	{
		// Five hearts minus three leaves two, so three are missing. At 1200 s each, a full refill
		// takes 3600 s, which is why the push reminder must be scheduled more than 3000 s ahead.
		Singleton<HeartManager>.Instance.useHeart(3);
		GameStart.Quit();
		Assert.Contains(FelloPush.Scheduled, n => n.Time > DateTime.UtcNow.AddSeconds(3000));
		// Backdating the timer by 2500 s covers two whole 1200 s periods, so two hearts come back:
		// 2 + 2 = 4.
		Singleton<SaveManager>.Instance.saveHeartTimer(DateTime.Now.AddSeconds(-2500));
		GameStart.Boot();
		Run("wait 2");
		Assert.Equal(4, Singleton<HeartManager>.Instance.currentHeart());
	}

	[Fact]
	public void TheAddHeartWindowOpensOnlyWhenHeartsAreShortAndSellsAHeartForCoins()
	{
		Assert.Contains("scenes: StageSelectManager\n", Run("click HeartPlus\nscreen"));
		Singleton<HeartManager>.Instance.useHeart(1);
		Assert.Contains("scenes: StageSelectManager | AddHeartWindow\n", Run("click HeartPlus\nscreen"));
		Assert.Contains("HeartLabel: 4", Run("screen"));
		EngineHost.Pause(true);
		Assert.Single(FelloPush.Scheduled);
		EngineHost.Pause(false);
		Assert.Empty(FelloPush.Scheduled);
		Singleton<CoinManager>.Instance.addCoin(90);
		// Ten starting coins plus 90 make 100, and the label reads 0 after the purchase, so the
		// heart costs all 100.
		Assert.Contains("CoinLabel: 0\nHeartLabel: 5\n", Run("click BuyButton\nclick OKButton\nscreen"));
	}

	[Fact]
	public void TheLoginBonusComesOnceADay()
	{
		Assert.Equal(10, Singleton<CoinManager>.Instance.currentCoin());
		Restart();
		Assert.Equal(10, Singleton<CoinManager>.Instance.currentCoin());
		// With the bonus date a day old the bonus is paid again: 10 + 10 = 20.
		Singleton<SaveManager>.Instance.saveLoginBonusDate(DateTime.Now.AddDays(-1));
		Restart();
		Assert.Equal(20, Singleton<CoinManager>.Instance.currentCoin());
	}

	[Fact]
	public void ACoinPackIsRefusedUnpaidAndTheErrorDialogShows()
	{
		Run("event COINSHOP_WINDOW/BUY_COIN 1");
		Assert.Equal(10, Singleton<CoinManager>.Instance.currentCoin());
		Assert.Contains(NativeDialogs.Shown, d => d.Message.Contains("購入"));
	}

	[Fact]
	public void APaidCoinPackAddsItsCoinsUnderTheCap()
	{
		Billing.BillingService.AnswerNextPurchasePaid();
		Run("event COINSHOP_WINDOW/BUY_COIN 1");
		int coins = Singleton<CoinManager>.Instance.currentCoin();
		Assert.True(coins > 10);
		Assert.Contains("CoinLabel: " + coins + "\n", Run("screen"));
		Singleton<CoinManager>.Instance.addCoin(99999);
		Assert.Equal(9999, Singleton<CoinManager>.Instance.currentCoin());
	}
}
