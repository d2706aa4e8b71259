/*
 * Drives single stages through their physics objects, mission icons and HUD, mostly by putting a
 * ball in flight by hand instead of aiming real shots. Stage, Ball and Score look up their objects
 * again on each call, because turns and restarts bring new ones. Launch, NextBall and Shoot set up
 * each situation, and Icon, Marked and Count read mission results off the icon objects. Tests that
 * need a fresh stage between checks call Restart, so missions and stroke counts start over.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 12 to 19 and 30 inside a stage: gimmicks, boxes and enemies, pickups and gates, special
// balls, items, missions, the HUD, the pause, and the title's falling balls.
public class StageObjectTests : Play
{
	/// <summary>
	/// Looked up by tag on each call, so it stays right after Restart and EnterStage build a new
	/// stage.
	/// </summary>
	static StageManager Stage()
	{
		return GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
	}

	/// <summary>
	/// Each turn spawns a new ball object, so a reference held across turns points at the old ball.
	/// </summary>
	static Rigidbody2D Ball()
	{
		return GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
	}

	static int Score()
	{
		return Stage().GetComponent<LevelScore>().score;
	}

	// Stages with a three-point opening path take 9 s to show; two more seconds after EnterStage's eight.
	static void PlayStage(int stage)
	{
		EnterStage(stage);
		Run("wait 2");
	}

	// A drag from the ball the opposite way of the wanted shot.
	static void Shoot(float vx, float vy)
	{
		// Dividing by 2.7 turns the wanted velocity into a drag length in world units, pointing
		// opposite the shot. For example, Shoot(0, 3) drags about 1.11 units straight down from
		// the ball. Both ends are turned into screen pixels through Camera.main and cut to ints
		// for the drag command.
		Vector3 to = Camera.main.WorldToScreenPoint(Ball().transform.position - new Vector3(vx, vy, 0f) / 2.7f);
		Run("drag " + BallOnScreen() + " " + (int)to.x + " " + (int)to.y);
	}

	// Waits until the last ball has come to rest and the next one waits for its shot.
	static Rigidbody2D NextBall()
	{
		// Reads stageState through Build.Get and compares its text with WAIT, polling every 0.5 s
		// for at most 30 tries (15 s of game time). If time runs out it returns whatever ball
		// exists without failing.
		for (int i = 0; i < 30 && Build.Get(Stage(), "stageState").ToString() != "WAIT"; i++) {
			Run("wait 0.5");
		}
		return Ball();
	}

	// A short shot straight up, then the ball in flight is put at that point with that velocity.
	static Rigidbody2D Launch(float x, float y, float vx, float vy)
	{
		// Waiting first makes sure the turn accepts a shot.
		NextBall();
		// A real shot is needed to get the ball out of its kinematic resting state; the position
		// and velocity set next replace that shot's path.
		Shoot(0f, 3f);
		Rigidbody2D ball = Ball();
		ball.transform.position = new Vector3(x, y, 0f);
		ball.velocity = new Vector2(vx, vy);
		return ball;
	}

	// The ball picker: a press on that ball's icon.
	static void Pick(BALL_TYPE type)
	{
		// First throws when the picker has no icon of that type. The 0.3 s wait lets the swap
		// finish before the caller reads Ball().
		UICamera.Click(Stage().GetComponentsInChildren<SelectBallDispIcon>().First(i => i.ballType == type).gameObject);
		Run("wait 0.3");
	}

	// The mission icon whose name holds that kind, and whether its mark is shown.
	static Transform Icon(string kind)
	{
		// Icon names look like Sub2_Sub_NoSand followed by a bracket, so "_NoSand(" picks out one
		// icon. Single throws if the stage shows none or several.
		return Stage().transform.Find("GUI/Items/MissionIconGroup/MissionIcon").Cast<Transform>().Single(t => t.name.Contains("_" + kind + "("));
	}

	static bool Marked(string kind, string mark)
	{
		// activeSelf reads the mark's own flag, not whether its parents are shown. The marks used
		// here are Check and NG.
		return Icon(kind).Find(mark).gameObject.activeSelf;
	}

	static string Count(string kind)
	{
		return Icon(kind).Find("Label").GetComponent<UILabel>().text;
	}

	static int Pops()
	{
		// Counts the score number pop-ups still under the stage; zero means all earlier pop-ups
		// are gone.
		return Stage().GetComponentsInChildren<SpriteNumber>().Length;
	}

	// ---- Job 12: gimmicks ----

	[Fact]
	public void WindTrampolineConveyorAndMagnetMoveTheBall()
	{
		PlayStage(7);
		// The ball is put at rest on the left side of stage 7, so any speed to the right after 0.2
		// s is taken as the wind.
		Rigidbody2D ball = Launch(-8f, 1f, 0f, 0f);
		Run("wait 0.2");
		Assert.True(ball.velocity.x > 0.5f, "the wind blows the ball right");
		ball.transform.position = new Vector3(-3f, 0.5f, 0f);
		ball.velocity = Vector2.zero;
		// Tracks the highest point over eight steps of 0.05 s. Starting at y 0.5, the ball must
		// rise past 2 for the test to pass.
		float top = -1f;
		for (int i = 0; i < 8; i++) {
			Run("wait 0.05");
			top = Mathf.Max(top, ball.transform.position.y);
		}
		Assert.True(top > 2f, "the trampoline throws the ball up");

		// After 1 s on the belt the speed settles near 1 unit per second.
		ball = Launch(0f, -0.5f, 0f, 0f);
		Run("wait 1");
		Assert.InRange(ball.velocity.x, 0.9f, 1.1f);
		Assert.True(ball.transform.position.x > 0.5f, "the belt carries the ball");
		// The belt's right end, where the layout puts it, carries the ball too.
		ball.transform.position = new Vector3(2.8f, -0.5f, 0f);
		ball.velocity = Vector2.zero;
		Run("wait 0.2");
		Assert.InRange(ball.velocity.x, 0.9f, 1.1f);

		// The ball starts at rest at x 7, so a speed to the left above 0.5 within 0.1 s is read as
		// the magnet's pull.
		ball = Launch(7f, 0.5f, 0f, 0f);
		Run("wait 0.1");
		Assert.True(ball.velocity.x < -0.5f, "the magnet pulls the ball to itself");
	}

	[Fact]
	public void TheRollingBarKnocksTheBoundBoardBouncesAndTheStickyBoardHoldsTheBall()
	{
		PlayStage(8);
		// The bar's angle before the ball arrives; a different angle 0.6 s later shows that the
		// hit turned it.
		Transform bar = GameObject.Find("RollingBar(Clone)").transform;
		float angle = bar.rotation.eulerAngles.z;
		Rigidbody2D ball = Launch(-7f, 1.2f, 0f, 0f);
		Run("wait 0.6");
		Assert.NotEqual(angle, bar.rotation.eulerAngles.z);
		Assert.True(Mathf.Abs(ball.velocity.x) > 1f, "the bar knocks the ball aside");

		// Falling at 4 units per second onto the board; an upward velocity 0.3 s later means it
		// bounced.
		ball.transform.position = new Vector3(-3f, 2f, 0f);
		ball.velocity = new Vector2(0f, -4f);
		Run("wait 0.3");
		Assert.True(ball.velocity.y > 0f, "the board bounces the ball back");

		ball.transform.position = new Vector3(1f, 2.5f, 0f);
		ball.velocity = Vector2.zero;
		Run("wait 0.3");
		// Held means both kinematic and fully still, not just slow.
		Assert.True(ball.isKinematic && ball.velocity == Vector2.zero, "the sticky board holds the ball");
		Run("wait 1");
		// A second later the held ball has been replaced by a new object near the sticky board's
		// spot, at x 0.5 to 1.5 and y 1.6 to 2.2.
		Rigidbody2D next = Ball();
		Assert.NotSame(ball, next);
		Assert.InRange(next.transform.position.x, 0.5f, 1.5f);
		Assert.InRange(next.transform.position.y, 1.6f, 2.2f);

		// The next ball leaves the board it starts on.
		Shoot(3f, 3f);
		// Half a second later the new ball must be free of the board and to its right.
		Run("wait 0.5");
		Assert.False(next.isKinematic);
		Assert.True(next.transform.position.x > 1.5f);
	}

	[Fact]
	public void SandShortensTheNextShot()
	{
		PlayStage(2);
		// Lands the ball on sand; NextBall then waits until the next shot is due from there.
		Launch(-2f, 0f, 0f, 0f);
		Rigidbody2D ball = NextBall();
		Assert.Equal(BallsManager.GroundType.SAND, Stage().GetComponent<BallsManager>().groundType);
		Assert.True(Marked("NoSand", "NG"));
		Shoot(-9f, 9f);
		// The requested speed is about 12.7, the length of (-9, 9), yet the ball must leave at
		// between 2 and 4.725 (that is, 3.5 × 0.5 × 2.7). The lower bound still proves that a shot
		// was taken.
		Assert.InRange(ball.velocity.magnitude, 2f, 3.5f * 0.5f * 2.7f);
	}

	[Fact]
	public void ASlowBallDiesOnTheBoundBoard()
	{
		PlayStage(8);
		// Put just above the board, sinking at 1 unit per second.
		Rigidbody2D ball = Launch(-3f, 0.95f, 0f, -1f);
		float up = 0f;
		// Advances fifteen single physics steps through EngineHost.Step and keeps the largest
		// upward speed seen.
		for (int i = 0; i < 15; i++) {
			EngineHost.Step();
			up = Mathf.Max(up, ball.velocity.y);
		}
		Assert.True(up < 0.1f, "the springy board does not throw a slow ball back");
		Assert.True(ball.transform.position.y > 0.4f, "the ball lies on the board");
	}

	// ---- Job 13: boxes and enemies ----

	[Fact]
	public void AHardHitBreaksAnEnemyAndABoxForTheirScoreWithPopUps()
	{
		PlayStage(5);
		// No hole exists while enemies remain.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Hole"));
		// A fast shot at 9 units per second along the ground into the leftmost enemy.
		Launch(-2.5f, -0.6f, 9f, 0f);
		Run("wait 0.1");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
		// Breaking one enemy takes the score from zero to between 3500 and 3600. It shows one
		// pop-up with four child objects and sets the enemy count to 1 of 3.
		Assert.InRange(Score(), 3500, 3600);
		Assert.Equal(4, Stage().GetComponentsInChildren<SpriteNumber>().Single().transform.childCount);
		Assert.Equal("1/3", Count("Enemy"));
		// After 3 s the pop-up is gone, so the next pop-up count starts from zero.
		Run("wait 3");
		Assert.Equal(0, Pops());

		int score = Score();
		Launch(5f, -0.7f, 9f, 0f);
		Run("wait 0.1");
		Assert.Single(GameObject.FindGameObjectsWithTag("Block"));
		// The box adds 400 to 450 to the enemy score, leaves one box standing and marks NoBreakBox
		// as failed. With two enemies still left there is no hole yet.
		Assert.InRange(Score() - score, 400, 450);
		Assert.Equal(1, Pops());
		Assert.True(Marked("NoBreakBox", "NG"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Hole"));
	}

	[Fact]
	public void ALightHitOnlyHurtsAndTheHoleComesWithTheLastEnemy()
	{
		PlayStage(5);
		// Sorted left to right, so each index names the same enemy for the whole test: 0 is the
		// one hit first and 2 is the rightmost.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy").OrderBy(e => e.transform.position.x).ToArray();
		// At 4 units per second the hit only hurts. The enemy keeps hp between 0.1 and 59, and its
		// Band child is shown exactly when hp is below 30.
		Rigidbody2D ball = Launch(-2.4f, -0.6f, 4f, 0f);
		Run("wait 0.3");
		Assert.True(enemies[0] != null);
		BreakObject hurt = enemies[0].GetComponent<BreakObject>();
		Assert.InRange(hurt.hp, 0.1f, 59f);
		Assert.Equal(hurt.hp < 30f, enemies[0].transform.Find("Band").gameObject.activeSelf);
		// Moves the resting ball away, so it no longer sits against the hurt enemy.
		ball.transform.position = new Vector3(-5f, -0.5f, 0f);

		// A ball that drops on the balloon: the enemy falls and breaks, and counts once.
		Launch(4.5f, 3.5f, 0f, -6f);
		Run("wait 1.5");
		// Unity's overloaded == reports a destroyed object as null, while Assert.Null checks the
		// plain reference, so these checks compare with null.
		Assert.True(enemies[2] == null);
		Assert.Equal("1/3", Count("Enemy"));
		// A fast hit on the middle enemy raises the count to 2 of 3, still without a hole.
		Launch(0.6f, -0.6f, 9f, 0f);
		Run("wait 0.3");
		Assert.Equal("2/3", Count("Enemy"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Hole"));
		Launch(-2.4f, -0.6f, 9f, 0f);
		Run("wait 0.3");
		Assert.Equal("3/3", Count("Enemy"));
		// The last enemy broken is the leftmost one, so a hole left of x 0 shows that it opened at
		// that enemy.
		Assert.True(GameObject.FindGameObjectsWithTag("Hole").Single().transform.position.x < 0f, "the hole opens where the last enemy broke");
	}

	[Fact]
	public void AFlyingEnemyHitOnItsBodyAndBalloonInOneStepCountsOnce()
	{
		PlayStage(5);
		GameObject fly = Find<EnemyFly>().gameObject;
		// The ball is moved 0.4 left of and 0.35 above the flying enemy's centre, so its body and
		// balloon are touched in the same step. One count and a single enemy's 3500 to 3600 points
		// show it was not counted twice.
		Rigidbody2D ball = Launch(0f, 0f, 9f, 0f);
		ball.transform.position = fly.transform.position + new Vector3(-0.4f, 0.35f, 0f);
		Run("wait 0.3");
		Assert.True(fly == null);
		Assert.Equal("1/3", Count("Enemy"));
		Assert.InRange(Score(), 3500, 3600);
	}

	// ---- Job 14: stars, lemons and rainbow gates ----

	[Fact]
	public void AStarAndALemonAreTakenForTheirScoreAndOnlyTheStarCounts()
	{
		PlayStage(3);
		// Dropped onto a star: two stars are left, the count reads 1 of 3, and the score lands
		// between 5000 and 5100.
		Launch(-3.3f, 1f, 0f, 0f);
		Run("wait 0.1");
		Assert.Equal(2, Object.FindObjectsOfType<StarItem>().Length);
		Assert.Equal("1/3", Count("GetStar"));
		Assert.InRange(Score(), 5000, 5100);
		Assert.Equal(1, Pops());

		Rigidbody2D ball = Ball();
		// Moved at rest onto a lemon, which adds about 300 points and leaves one lemon, but does
		// not change the star count.
		ball.transform.position = new Vector3(-1.5f, 0.3f, 0f);
		ball.velocity = Vector2.zero;
		Run("wait 0.2");
		Assert.Single(Object.FindObjectsOfType<LemonItem>());
		Assert.InRange(Score(), 5300, 5400);
		Assert.Equal("1/3", Count("GetStar"));
	}

	[Fact]
	public void RainbowGatesOpenOnlyInOrder()
	{
		PlayStage(4);
		// The first flight must not raise the count, and all three gates are still there
		// afterwards.
		Rigidbody2D ball = Launch(-0.6f, 1.5f, 3f, 0f);
		Run("wait 0.2");
		Assert.Equal("0/3", Count("Rainbow"));
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("RainbowGate").Length);
		for (int gate = 1; gate <= 3; gate++) {
			Vector3 at = GameObject.Find("Rainbow" + gate + "(Clone)").transform.position;
			// The ball starts 0.6 left of each gate and moves right at 3, covering 0.6 in 0.2 s,
			// so it reaches the gate. Gates are passed in order 1, 2, 3, and the count must rise
			// with each one.
			ball.transform.position = at - new Vector3(0.6f, 0f, 0f);
			ball.velocity = new Vector2(3f, 0f);
			Run("wait 0.2");
			Assert.Equal(gate + "/3", Count("Rainbow"));
		}
		Assert.True(Marked("Rainbow", "Check"));
	}

	// ---- Job 15: special balls ----

	[Fact]
	public void APrecipitateBallDivesOnATapAndABackSpinBallRollsBack()
	{
		PlayStage(3);
		Rigidbody2D ball = Ball();
		// Stage 3 starts with this ball type in play.
		Assert.Equal("PrecipitateBall(Clone)", ball.name);
		Shoot(4f, 6f);
		// The tap at screen point 500 500 comes while the ball is in the air.
		Run("wait 0.2\ntap 500 500");
		Assert.True(ball.isKinematic && ball.velocity == Vector2.zero, "the ball stops to turn over");
		Vector2 dive = Vector2.zero;
		// Steps one frame at a time, up to 20, until the ball is released, and keeps its first
		// velocity after release.
		for (int i = 0; i < 20 && dive == Vector2.zero; i++) {
			EngineHost.Step();
			if (!ball.isKinematic) {
				dive = ball.velocity;
			}
		}
		// Straight down means no sideways speed to two decimals and a downward speed greater than
		// 5.
		Assert.Equal(0f, dive.x, 2);
		Assert.True(dive.y < -5f, "then dives straight down");

		ball = NextBall();
		Assert.Equal("BackSpinBall(Clone)", ball.name);
		// Shot to the right; the lowest horizontal speed over 1.5 s must drop below -4.
		Shoot(5f, 5f);
		float back = 0f;
		for (int i = 0; i < 30; i++) {
			Run("wait 0.05");
			// The ball may be destroyed during the wait, which ends the sampling.
			if (ball == null) {
				break;
			}
			back = Mathf.Min(back, ball.velocity.x);
		}
		Assert.True(back < -4f, "the ball shot right spins back left after landing");
	}

	[Fact]
	public void TheBomberBlastsOnATapAndTheHeavyBallHitsHarder()
	{
		PlayStage(5);
		// Same left-to-right order as above: index 2 is near the blast, index 0 is far away and
		// index 1 sits at x 2.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy").OrderBy(e => e.transform.position.x).ToArray();
		Pick(BALL_TYPE.BOMBER_BALL);
		// Put near the right enemy with a slow drift, so the tap's blast goes off beside it.
		Launch(4.9f, 1f, 0.5f, 0f);
		Run("tap 500 500\nwait 0.5");
		Assert.True(enemies[2] == null, "the blast breaks the flying enemy near it");
		Assert.True(enemies[0] != null, "and not the one far away");
		// The enemy whose centre lies just past the blast radius is not pulled in.
		Assert.Equal(2f, enemies[1].transform.position.x, 2);

		NextBall();
		Pick(BALL_TYPE.HEAVY_BALL);
		// Speed 4 into the middle enemy, the same speed that only hurt an enemy with a normal ball
		// in the light-hit test.
		Launch(0.6f, -0.6f, 4f, 0f);
		Run("wait 0.3");
		Assert.True(enemies[1] == null, "the heavy ball breaks an enemy at the speed that only hurts it with a normal ball");
	}

	// ---- Jobs 16 and 24: special items, bought in the item shop ----

	[Fact]
	public void AnItemPackBoughtInTheShopIsUsedInAStageForOneTurn()
	{
		List<int> events = new List<int>();
		// Records every FSM event id raised, so the refused magnet can be checked by its id.
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += (id, arg) => events.Add(id);
		Singleton<CoinManager>.Instance.addCoin(90);
		// Adding 90 to the 10 starting coins gives 100. After buying the third power-up pack the
		// count reads 4 and 93 coins remain.
		Run("event STAGESELECT_SCENE/SHOP_BUTTON\nclick POWERUP_ITEM_3\nclick OKButton\nclick ReturnButton");
		Assert.Equal(4, Singleton<ItemManager>.Instance.currentItemCount(SPECIAL_ITEMS.POWERUP_ITEM));
		Assert.Equal(93, Singleton<CoinManager>.Instance.currentCoin());

		EnterStage(1);
		// Opens the item menu, waits for it, then uses one power-up. The count drops to 3, its
		// object appears under EquipedSpecialItems, and one SpecialItemPop is shown.
		Run("click SpecialItemButton\nwait 1\nclick POWERUP_ITEM");
		Assert.Equal(3, Singleton<ItemManager>.Instance.currentItemCount(SPECIAL_ITEMS.POWERUP_ITEM));
		Transform equipped = Stage().transform.Find("EquipedSpecialItems");
		Assert.NotNull(equipped.Find("PowerUpItem(Clone)"));
		Assert.Single(Object.FindObjectsOfType<SpecialItemPop>());
		Assert.Equal("3", GameObject.Find("POWERUP_ITEM").transform.Find("Label").GetComponent<UILabel>().text);
		// While the item pop-up runs, the picker reports its collider off, and a second power-up
		// press in the same turn uses nothing.
		Assert.Contains("collider is off", Run("click BallSelectIcon(Clone)"));
		Run("click POWERUP_ITEM");
		Assert.Equal(3, Singleton<ItemManager>.Instance.currentItemCount(SPECIAL_ITEMS.POWERUP_ITEM));

		Run("wait 2");
		// Two seconds later the equipped object is gone. Pressing again then uses another one,
		// down to 2, and the picker responds again.
		Assert.Null(equipped.Find("PowerUpItem(Clone)"));
		Assert.DoesNotContain("collider is off", Run("click POWERUP_ITEM\nwait 2\nclick BallSelectIcon(Clone)"));
		Assert.Equal(2, Singleton<ItemManager>.Instance.currentItemCount(SPECIAL_ITEMS.POWERUP_ITEM));
		// No magnets are owned, so the press equips nothing and raises FSM event 2201.
		Run("click MAGNET_ITEM");
		Assert.Null(equipped.Find("MagnetItem(Clone)"));
		Assert.Contains(2201, events);
		// After a shot, a power-up press no longer uses an item.
		Run("drag " + BallOnScreen() + " 368 235\nclick POWERUP_ITEM");
		Assert.Equal(2, Singleton<ItemManager>.Instance.currentItemCount(SPECIAL_ITEMS.POWERUP_ITEM));
	}

	[Fact]
	public void APurchaseWithTooFewCoinsOrFullHeartsChangesNothing()
	{
		// Ten coins are too few for the magnet pack, so items and coins stay unchanged and the
		// coin-shortage dialog is shown.
		Run("event STAGESELECT_SCENE/SHOP_BUTTON\nclick MAGNET_ITEM_4\nclick OKButton\nclick ReturnButton");
		Assert.Equal(0, Singleton<ItemManager>.Instance.currentItemCount(SPECIAL_ITEMS.MAGNET_ITEM));
		Assert.Equal(10, Singleton<CoinManager>.Instance.currentCoin());
		Assert.Contains(NativeDialogs.Shown, d => d.Message.Contains("コインが不足"));

		Singleton<HeartManager>.Instance.useHeart(1);
		Singleton<CoinManager>.Instance.addCoin(190);
		// The buy window opens with four hearts and 200 coins, but the hearts are filled to five
		// before OK is clicked. After OK the hearts stay at five, the coins at 200, and the
		// full-hearts dialog is shown.
		Run("click HeartPlus\nclick BuyButton");
		Singleton<HeartManager>.Instance.addHeart(1);
		Run("click OKButton");
		Assert.Equal(5, Singleton<HeartManager>.Instance.currentHeart());
		Assert.Equal(200, Singleton<CoinManager>.Instance.currentCoin());
		Assert.Contains(NativeDialogs.Shown, d => d.Message.Contains("ハート数が最大"));
	}

	// ---- Job 17: missions ----

	[Fact]
	public void TheFiveMainMissionsAreJudgedOnTheirIcons()
	{
		EnterStage(2);
		Assert.False(Marked("HoleIn", "Check"));
		// Mission handlers are called directly, so each mission is judged without any physics.
		Stage().onPlayerHoleIn(Ball().gameObject);
		Run("wait 0.1");
		Assert.True(Marked("HoleIn", "Check"));

		// Restart and EnterStage give each stage a fresh mission state from the same save.
		Restart();
		EnterStage(3);
		for (int i = 0; i < 3; i++) {
			// The Check mark must stay off until the third star.
			Assert.False(Marked("GetStar", "Check"));
			Stage().onGetStarItem(null);
			Run("wait 0.05");
		}
		Assert.Equal("3/3", Count("GetStar"));
		Assert.True(Marked("GetStar", "Check"));

		Restart();
		EnterStage(4);
		Stage().onThroughRainbowGate(1);
		Stage().onThroughRainbowGate(2);
		Run("wait 0.05");
		Assert.Equal("2/3", Count("Rainbow"));
		// Clearing the stage with 2 of 3 gates turns Rainbow to NG.
		Stage().onStageClear();
		Run("wait 0.05");
		Assert.True(Marked("Rainbow", "NG"));

		Restart();
		EnterStage(5);
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			// Checked before each break, so the hole may only appear once the last enemy is
			// broken.
			Assert.Empty(GameObject.FindGameObjectsWithTag("Hole"));
			Stage().onBreakEnemy(enemy);
		}
		Run("wait 0.05");
		Assert.True(Marked("Enemy", "Check"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Hole"));

		Restart();
		EnterStage(6);
		// 2990 points leave Score unmarked, and 10 more reach 3000 and mark it. So stage 6's
		// target is above 2990 and no higher than 3000.
		Stage().GetComponent<LevelScore>().addScore(2990);
		Run("wait 0.05");
		Assert.False(Marked("Score", "Check"));
		Stage().GetComponent<LevelScore>().addScore(10);
		Run("wait 0.05");
		Assert.True(Marked("Score", "Check"));
	}

	[Fact]
	public void TheNineSubMissionsAreJudgedOnTheirIcons()
	{
		EnterStage(2);
		// Both "no" missions start as passed. They turn NG after a stop on Sand and a water
		// hazard.
		Assert.True(Marked("NoWater", "Check") && Marked("NoSand", "Check"));
		Stage().onPlayerStopped(Ball().gameObject, "Sand", Vector2.zero, Vector2.up);
		Stage().onPlayerWaterHazard(Ball().gameObject);
		Run("wait 0.05");
		Assert.True(Marked("NoWater", "NG") && Marked("NoSand", "NG"));

		Restart();
		EnterStage(3);
		// Going out of bounds marks NoOB as NG, while 13000 added points still mark Score as
		// passed.
		Stage().onPlayerOB(Ball().gameObject);
		Stage().GetComponent<LevelScore>().addScore(13000);
		Run("wait 0.05");
		Assert.True(Marked("Score", "Check"));
		Assert.True(Marked("NoOB", "NG"));

		Restart();
		EnterStage(4);
		Stage().onGetStarItem(null);
		for (int i = 0; i < 4; i++) {
			// Four shots against a limit shown as 3 give the label 4/3 and NG, while one star is
			// enough to pass GetStar on stage 4.
			Stage().onPlayerShoot(Ball().gameObject, Vector2.one);
		}
		Run("wait 0.05");
		Assert.True(Marked("GetStar", "Check"));
		Assert.Equal("4/3", Count("Stroke"));
		Assert.True(Marked("Stroke", "NG"));

		Restart();
		EnterStage(5);
		// Two seconds in, the time limit's fill is between 0.9 and 0.999, so it has started to
		// drain but is far from empty. A clear then passes TimeLimit.
		Run("wait 2");
		Stage().onBreakObject(GameObject.FindGameObjectWithTag("Block"));
		Run("wait 0.05");
		Assert.True(Marked("NoBreakBox", "NG"));
		Assert.InRange(Icon("TimeLimit").Find("TimeDisp").GetComponent<UISprite>().fillAmount, 0.9f, 0.999f);
		Stage().onStageClear();
		Run("wait 0.05");
		Assert.True(Marked("TimeLimit", "Check"));

		Restart();
		EnterStage(6);
		// One break gives 1/1 and Check on stage 6.
		Stage().onBreakEnemy(GameObject.FindGameObjectWithTag("Enemy"));
		Run("wait 0.05");
		Assert.Equal("1/1", Count("Enemy"));
		Assert.True(Marked("Enemy", "Check"));
	}

	// ---- Job 18: score, stroke and the HUD ----

	[Fact]
	public void TheHudCountsTheShotAndTheScoreAndSlidesAwayDuringTheFlight()
	{
		EnterStage(1);
		Transform items = Stage().transform.Find("GUI/Items");
		UITweener select = items.Find("BallSelectGroup/BallSelect").GetComponent<TweenPosition>();
		UITweener fruit = items.Find("SpecialItemButton").GetComponent<TweenPosition>();
		// Before any shot the stroke count is 0, and both tweens sit at factor 1, fully in place.
		Assert.Contains("Stroke: STROKE:0", Run("screen"));
		Assert.Equal(1f, select.tweenFactor);
		Assert.Equal(1f, fruit.tweenFactor);

		// During the flight the tweens are at factor 0, slid away, and the item button's collider
		// is off. The score is zero padded, but to fewer than six digits.
		string screen = Run("drag " + BallOnScreen() + " 368 235\nwait 0.5\nscreen");
		Assert.Contains("Stroke: STROKE:1", screen);
		Assert.Contains("Score: SCORE:0000", screen);
		Assert.DoesNotContain("SCORE:000000", screen);
		Assert.Equal(0f, select.tweenFactor);
		Assert.Equal(0f, fruit.tweenFactor);
		Assert.False(fruit.GetComponent<BoxCollider>().enabled);

		// Once the next ball is waiting, one more second brings both tweens back to factor 1.
		NextBall();
		Run("wait 1");
		Assert.Equal(1f, select.tweenFactor);
		Assert.Equal(1f, fruit.tweenFactor);
	}

	// ---- Job 19: pause ----

	[Fact]
	public void ThePauseButtonFreezesTheBallsAndTheirCoroutinesUntilThePauseWindowCloses()
	{
		PlayStage(3);
		Rigidbody2D ball = Ball();
		// The tap starts the dive of stage 3's first ball, and the pause comes before the dive is
		// released.
		Shoot(4f, 6f);
		Run("wait 0.2\ntap 500 500");
		Assert.Contains("scenes: StageManager | PauseWindow\n", Run("event STAGE_SCENE/PAUSE_BUTTON\nscreen"));
		Vector3 at = ball.transform.position;
		// Two seconds of pause leave the ball exactly where it was and still held.
		Run("wait 2");
		Assert.True(Stage().isGamePause);
		Assert.Equal(at, ball.transform.position);
		Assert.True(ball.isKinematic, "the dive waits out the pause");

		Assert.Contains("scenes: StageManager\n", Run("click BackButton\nscreen"));
		Assert.False(Stage().isGamePause);
		Run("wait 0.5");
		// After BackButton closes the window the dive goes on, dropping more than 1 unit within
		// 0.5 s.
		Assert.True(ball.transform.position.y < at.y - 1f, "the dive goes on");
	}

	[Fact]
	public void TheBackKeyLeavesBeforeTheFirstShotAndPausesAfterIt()
	{
		EnterStage(1);
		// Before the first shot the back key returns to stage select, and no heart is used.
		Run("back\nwait 2");
		Assert.StartsWith("scenes: StageSelectManager\n", Run("screen"));
		Assert.Equal(5, Singleton<HeartManager>.Instance.currentHeart());

		EnterStage(1);
		// After a shot and a wait, the same key opens the pause window instead.
		Run("drag " + BallOnScreen() + " 368 235\nwait 5\nback");
		Assert.StartsWith("scenes: StageManager | PauseWindow\n", Run("screen"));
		Assert.True(Stage().isGamePause);
	}

	// ---- Job 30: the title ----

	[Fact]
	public void TheTitleBallsFallTurnOverAndDive()
	{
		// Booting without clicking the start button stays on the title.
		GameStart.Quit();
		GameStart.Boot();
		// TrimStart drops any leading blank text from the wait's output, so the screen lines come
		// first.
		Assert.StartsWith("scenes: TitleManager\n", Run("wait 0.3\nscreen").TrimStart());
		Title_PrecipitateBall[] balls = Object.FindObjectsOfType<Title_PrecipitateBall>();
		Assert.Equal(3, balls.Length);
		// The three balls start between x -2.5 and 2.5. After 3 s each has turned to 180 degrees
		// and come down to y -4 ± 0.1.
		Assert.True(GameObject.Find("TitleBall0").transform.position.x > -2.5f);
		Assert.True(GameObject.Find("TitleBall2").transform.position.x < 2.5f);
		Run("wait 3");
		foreach (Title_PrecipitateBall ball in balls) {
			Assert.Equal(180f, ball.transform.rotation.eulerAngles.z, 1);
			Assert.InRange(ball.transform.position.y, -4.1f, -3.9f);
		}
	}

	[Fact]
	public void TheDebugButtonsSetUpATestMarkerAndReplayItsClear()
	{
		// Stage 1 is saved with its first star, so the marker can be seen taking on that star.
		StageSaveData data = Singleton<LevelManager>.Instance.getStageScoreData(1);
		data.star1 = true;
		Singleton<LevelManager>.Instance.setStageScoreData(1, data);
		GameObject marker = GameObject.Find("TestStage");
		// The tap at 200 500 points the TestStage marker at stage 1 and shows that star. The tap
		// at 200 400 replays the clear effect, after which the marker's Base is back at scale one.
		Run("tap 200 500");
		Assert.Equal(1, marker.GetComponent<StageButton>().myStageNum);
		Assert.True(marker.transform.Find("Base/Star1").gameObject.activeSelf);
		Run("tap 200 400\nwait 1");
		Assert.NotNull(GameObject.Find("StageClearEffect(Clone)"));
		Assert.Equal(Vector3.one, marker.transform.Find("Base").localScale);
	}
}
