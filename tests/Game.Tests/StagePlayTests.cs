/*
 * Plays stages through real drags on the ball and reads the results from events, the console,
 * saved scores and the scene list. The helpers find the current stage and ball again on each call.
 * Pull turns a screen offset from the ball into a drag and returns what is printed during it, and
 * Hop and WaitFor pace the turns. Layout tests edit the layout files in the output folder and
 * restore them in finally blocks. Clear and failure tests follow through to saved progress, the
 * ranking bridges, analytics hits and a restart.
 */
using System;
using System.IO;
using System.Linq;
using Kayac.Lobi.SDK;
using jp.co.tricomb.trank;
using UnityEngine;
using Xunit;

// Jobs 5 to 7 and 9 to 11: the stage build, aiming and shooting, flight and stop, the clear's
// saving and services, running out of balls, and the water hazard and out of bounds.
public class StagePlayTests : Play
{
	static StageManager Stage()
	{
		return GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
	}

	/// <summary>
	/// Null when no ball is in play, which several tests assert after the last ball is lost.
	/// </summary>
	static GameObject Ball()
	{
		return GameObject.FindGameObjectWithTag("Player");
	}

	static int Hearts()
	{
		return Singleton<HeartManager>.Instance.currentHeart();
	}

	static int Score()
	{
		return Stage().GetComponent<LevelScore>().score;
	}

	// Drags from the ball by (dx, dy) screen pixels and releases; returns what the program logs.
	static string Pull(int dx, int dy)
	{
		// BallOnScreen gives whole pixels as "x y". Pull(-150, -100) drags 150 left and 100 down
		// from there, and the ball is shot the other way, right and up.
		string[] at = BallOnScreen().Split(' ');
		int x = int.Parse(at[0]), y = int.Parse(at[1]);
		return Printed("drag " + x + " " + y + " " + (x + dx) + " " + (y + dy));
	}

	// A short pull backwards: the ball hops about a unit to the left and stops on the ground.
	static void Hop()
	{
		// Dragging 60 right and 40 down gives a short hop to the left; five seconds lets it come
		// to rest.
		Pull(60, -40);
		Run("wait 5");
	}

	static void WaitFor(Func<bool> done)
	{
		// Polls every 0.2 s for at most 50 tries, about 10 s of game time, and fails the test if
		// the condition never holds.
		for (int i = 0; i < 50 && !done(); i++) {
			Run("wait 0.2");
		}
		Assert.True(done());
	}

	static Transform Picker()
	{
		return Stage().transform.Find("GUI/Items/BallSelectGroup/BallSelect");
	}

	static BALL_TYPE[] PickerBalls()
	{
		// Listed in the picker's child order, which the stage 2 test checks against its layout.
		return Picker().Cast<Transform>().Select(t => t.GetComponent<SelectBallDispIcon>().ballType).ToArray();
	}

	static bool Playing(string clip)
	{
		// True when any audio source on the audio manager is playing a clip of that name.
		return Singleton<AudioManager>.Instance.GetComponents<MyAudioSource>().Any(s => s.isPlaying && s.clip != null && s.clip.name == clip);
	}

	static bool Hit(string label, int value)
	{
		// Uses the analytics event label el and event value ev; the value is compared as its
		// decimal string.
		return GoogleUniversalAnalytics.SentHits.Any(h => h.ContainsKey("el") && h["el"] == label && h["ev"] == value.ToString());
	}

	static AchievementData FirstStar()
	{
		// Single fails unless exactly one achievement has this id.
		return Find<AchievementManager>().GetComponents<AchievementData>().Single(a => a.id == "ACH_FIRST_STAR");
	}

	// ---- job 5: the stage build ----

	[Fact]
	public void StageTwoBuildsItsMissionsBallsAndMusicFromItsLayout()
	{
		Run("wait 1");
		// The stage select music plays before entry and is replaced by the stage's own music
		// afterwards.
		Assert.True(Playing("STAGE_SELECT"));
		EnterStage(2);
		Assert.Equal("Stage02", GameObject.FindGameObjectWithTag("Level").name);
		Assert.Equal(-8f, GameObject.FindGameObjectWithTag("Tea").transform.position.x, 2);
		// The icons come in order: Main, then Sub1, then Sub2, each named after its mission.
		string[] icons = Stage().transform.Find("GUI/Items/MissionIconGroup/MissionIcon").Cast<Transform>().Select(t => t.name).ToArray();
		Assert.Equal(3, icons.Length);
		Assert.StartsWith("Main_Main_HoleIn", icons[0]);
		Assert.StartsWith("Sub1_Sub_NoWater", icons[1]);
		Assert.StartsWith("Sub2_Sub_NoSand", icons[2]);
		Assert.NotNull(Stage().GetComponent<MainMission_Golf>());
		// The picker lists all three types while the water ball is in play, placed at the tee at x
		// -8.
		Assert.Equal(new[] { BALL_TYPE.NORMAL_BALL, BALL_TYPE.WATER_BALL, BALL_TYPE.HEAVY_BALL }, PickerBalls());
		Assert.Equal(BALL_TYPE.WATER_BALL, Ball().GetComponent<Ball>().type);
		Assert.Equal(-8f, Ball().transform.position.x, 1);
		Assert.True(Playing("STAGE_1"));
		Assert.False(Playing("STAGE_SELECT"));
	}

	[Fact]
	public void ABrokenLayoutReturnsToStageSelect()
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Level", "Stage02.txt");
		string layout = File.ReadAllText(file);
		try {
			// A layout holding only its header line cannot be built. The finally block restores
			// the file before any assertion, so later tests read it intact.
			File.WriteAllText(file, "@Level,Stage02\n");
			EnterStage(2);
		} finally {
			File.WriteAllText(file, layout);
		}
		// exd carries the exception description; three seconds later the game is back at stage
		// select.
		Assert.Contains(GoogleUniversalAnalytics.SentHits, h => h.ContainsKey("exd") && h["exd"] == "StageBuildFailed");
		Assert.Contains("scenes: StageSelectManager", Run("wait 3\nscreen"));
	}

	[Fact]
	public void ALayoutObjectMayNameAPrefabCopyAsItsParent()
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Level", "Stage01.txt");
		string layout = File.ReadAllText(file);
		try {
			// The last field of the hole's line names its parent. Pointing it at Tea puts the hole
			// under the Tea copy, and the stage still starts.
			File.WriteAllText(file, layout.Replace("Hole,2,-1,0,0,0,0,1,1,1,Stage01", "Hole,2,-1,0,0,0,0,1,1,1,Tea"));
			EnterStage(1);
		} finally {
			File.WriteAllText(file, layout);
		}
		Assert.Equal("Tea(Clone)", GameObject.FindGameObjectWithTag("Hole").transform.parent.name);
		Assert.Contains("scenes: StageManager\n", Run("wait 3\nscreen"));
	}

	[Fact]
	public void ATouchDuringTheOpeningCameraMoveOnlyCutsItShort()
	{
		// Only 2 s of waiting, so the opening camera move is still running when the drag comes.
		Run("event STAGESELECT_SCENE/STAGE_BUTTON 1\nevent START_STAGE_WINDOW/PLAY_BUTTON\nwait 2");
		bool moved = false;
		Stage().onStageCameraMoveEndEvent += () => moved = true;
		// This drag only ends the camera move: there is no shot, the ball stays held and no heart
		// is used. A later pull does shoot.
		string printed = Printed("drag " + BallOnScreen() + " 268 185\nwait 0.5");
		Assert.True(moved);
		Assert.DoesNotContain("onPlayerShootEvent", printed);
		Assert.True(Ball().rigidbody2D.isKinematic);
		Assert.Equal(5, Hearts());
		Assert.Contains("onPlayerShootEvent", Pull(-150, -100));
	}

	// ---- job 6: aim and shoot ----

	[Fact]
	public void APullFromTheBallShootsItTheOtherWayAndOnlyTheFirstShotUsesAHeart()
	{
		EnterStage(1);
		Vector2 shot = Vector2.zero;
		Stage().onPlayerShootEvent += (ball, v) => shot = v;
		// Only the first shot uses a heart, taking hearts from 5 to 4. After 0.5 s the camera
		// follows the ball's x.
		Pull(-150, -100);
		Assert.True(shot.x > 0f && shot.y > 0f);
		Assert.False(Ball().rigidbody2D.isKinematic);
		Assert.Equal(4, Hearts());
		Run("wait 0.5");
		Assert.Equal(Ball().transform.position.x, Camera.main.transform.position.x, 2);
		Run("wait 6");
		// Dragging right gives a shot to the left and leaves the hearts at 4.
		Pull(150, -100);
		Assert.True(shot.x < 0f && shot.y > 0f);
		Assert.Equal(4, Hearts());
		Run("wait 6");
		float size = Camera.main.orthographicSize;
		// A long pull, mostly downwards. Once the ball stops, the camera's size must be what it
		// was before the shot.
		Assert.Contains("onPlayerStoppedEvent", Pull(-100, -600) + Printed("wait 5"));
		Assert.Equal(size, Camera.main.orthographicSize, 2);
	}

	[Fact]
	public void AShortPullOrAReleaseOnTheBallCancelsTheShot()
	{
		EnterStage(1);
		// A pull of 30 right and 20 down is too short, and a release on the ball itself has zero
		// length. Both cancel, leaving the ball held at the tee at x -4 with five hearts.
		Assert.Contains("onPlayerShootCancelEvent", Pull(30, -20));
		Assert.Contains("onPlayerShootCancelEvent", Pull(0, 0));
		Assert.True(Ball().rigidbody2D.isKinematic);
		Assert.Equal(-4f, Ball().transform.position.x, 1);
		Assert.Equal(5, Hearts());
		Assert.Contains("onPlayerShootEvent", Pull(-150, -100));
	}

	[Fact]
	public void ADragAwayFromTheBallDoesNotShootAndALongPullIsCappedAtFullPower()
	{
		EnterStage(1);
		// A drag that starts away from the ball does not even start an aim.
		Assert.DoesNotContain("onPlayerDragStartEvent", Printed("drag 1000 550 900 450"));
		Assert.True(Ball().rigidbody2D.isKinematic);
		Vector2 shot = Vector2.zero;
		Stage().onPlayerShootEvent += (ball, v) => shot = v;
		// 600 by 600 pixels is far past the limit, so the shot speed equals maxLength times
		// shootPower.
		Pull(-600, -600);
		BallShooter shooter = Ball().GetComponent<BallShooter>();
		Assert.Equal(shooter.maxLength * shooter.shootPower, shot.magnitude, 2);
	}

	[Fact]
	public void AStageAwayFromTheOriginShootsAlongTheDragAndPopsTheLossWhereTheBallWent()
	{
		EnterStage(1);
		// Raising the stage by 1.5 moves every stage object off the world origin.
		Stage().transform.position = new Vector3(0f, 1.5f, 0f);
		Vector2 shot = Vector2.zero;
		Vector3 lostAt = Vector3.zero;
		Stage().onPlayerShootEvent += (ball, v) => shot = v;
		Stage().onPlayerOBEvent += ball => lostAt = ball.transform.position;
		Pull(300, -400);
		Assert.True(shot.x < 0f && shot.y > 0f, "the shot goes against the drag");
		WaitFor(() => lostAt != Vector3.zero);
		Run("wait 0.1");
		// The loss pop-up must sit at the lost ball's x, and between just below and 1.1 above its
		// y, with no extra offset from the stage's position.
		Vector3 pop = Stage().GetComponentInChildren<SpriteNumber>().transform.position;
		Assert.Equal(lostAt.x, pop.x, 1);
		Assert.InRange(pop.y, lostAt.y - 0.1f, lostAt.y + 1.1f);
	}

	// ---- job 7: flight and stop, the ball picker ----

	[Fact]
	public void TheBallStopsOnTheGroundAndTheNextStartsWhereItStopped()
	{
		EnterStage(1);
		string ground = null;
		Vector2 stop = Vector2.zero;
		Stage().onPlayerStoppedEvent += (ball, tag, at, normal) => { ground = tag; stop = at; };
		// A drag to screen point 368 235 gives a shot that comes to rest on Ground between x -1
		// and 1.
		Run("drag " + BallOnScreen() + " 368 235\nwait 6");
		Assert.Equal("Ground", ground);
		Assert.InRange(stop.x, -1f, 1f);
		Assert.Equal(stop.x, Ball().transform.position.x, 1);
		Assert.True(Ball().rigidbody2D.isKinematic);
		// Using one ball leaves two, and the picker shows one icon for each.
		Assert.Equal(2, Stage().GetComponent<BallsManager>().ballCount());
		Assert.Equal(2, Picker().childCount);
	}

	[Fact]
	public void ThePickerChangesTheBallBeforeTheShotButNotInFlight()
	{
		EnterStage(2);
		// Picking from the picker swaps the waiting ball for a heavy one at the same tee.
		Run("click BallSelectIcon(Clone)\nwait 1");
		GameObject heavy = Ball();
		Assert.Equal(BALL_TYPE.HEAVY_BALL, heavy.GetComponent<Ball>().type);
		Assert.Equal(-8f, heavy.transform.position.x, 1);
		Pull(-150, -100);
		// A pick during the flight leaves the same ball object moving.
		UICamera.Click(Picker().GetChild(0).gameObject);
		Run("wait 0.2");
		Assert.Same(heavy, Ball());
		Assert.False(heavy.rigidbody2D.isKinematic);
	}

	// ---- job 9: the clear's saving, windows and services ----

	[Fact]
	public void AHoleInOneClearsStageOneSavesAndPostsItAndNextGoesOn()
	{
		EnterStage(1);
		Assert.Contains("scenes: StageManager\n", Run("screen"));
		// A drag to 268 185 from the stage 1 tee goes in with one stroke.
		string screen = Run("drag " + BallOnScreen() + " 268 185\nwait 5\nscreen");
		Assert.Contains("scenes: StageManager | StageClearWindow\n", screen);
		Assert.Contains("STROKE:1", screen);
		Assert.Contains("Title: ACH_FIRST_STAR", screen);
		Assert.True(Singleton<LevelManager>.Instance.getStageScoreData(1).star1);
		Assert.True(Singleton<LevelManager>.Instance.getStageScoreData(2).playable);
		int total = Singleton<LevelManager>.Instance.getTotalScore();
		// With only stage 1 cleared, the total equals its high score. Both ranking bridges receive
		// the total and one completed star.
		Assert.Equal(Singleton<LevelManager>.Instance.getStageScoreData(1).highScore, total);
		Assert.Contains((RankinbBoardID.Lobi_TotalScoreBoard, (long)total), LobiRankingAPIBridge.SentScores);
		Assert.Contains((RankinbBoardID.Lobi_CompStarBoard, 1L), LobiRankingAPIBridge.SentScores);
		Assert.Contains((RankinbBoardID.TRank_TotalScoreBoard, (long)total), TRankUnity.SentScores);
		Assert.Contains((RankinbBoardID.TRank_CompStarBoard, 1L), TRankUnity.SentScores);
		// Analytics receive the clear with the total as its value, and the star count, 3.
		Assert.True(Hit("StageClear_1", total));
		Assert.True(Hit("StageStar_1", 3));
		// After 4 s the achievement pop-up has closed.
		Run("wait 4");
		Assert.Null(Find<AchievementPopUI>());

		// The clear's many sounds have ended, so the next button still sounds.
		Run("click NextButton");
		Assert.True(Playing("BUTTON_PUSHDOWN"));
		screen = Run("wait 4\nscreen");
		Assert.Contains("scenes: StageSelectManager | StartStageWindow\n", screen);
		Assert.Contains("StageLabel: ステージ 2", screen);
		Restart();
		// After a restart, the first-star achievement's saved progress has reached its clear
		// point.
		Assert.True(FirstStar().currentPoint >= FirstStar().clearPoint);
	}

	[Fact]
	public void AWorseReplayKeepsTheBestStarsAndScoreAndTheyOutliveARestart()
	{
		StageSaveData best = Singleton<LevelManager>.Instance.getStageScoreData(1);
		// Saves a perfect record of 100000 points. Two hops and then a finishing pull give a
		// three-stroke clear that scores below it.
		best.star1 = best.star2 = best.star3 = best.starComp = true;
		best.highScore = 100000;
		Singleton<LevelManager>.Instance.setStageScoreData(1, best);
		EnterStage(1);
		Hop();
		Hop();
		Pull(-350, -220);
		Assert.Contains("scenes: StageManager | StageClearWindow\n", Run("wait 8\nscreen"));
		Assert.True(Score() < best.highScore);
		string screen = Run("click RetryButton\nwait 3\nscreen");
		Assert.Contains("scenes: StageSelectManager | StartStageWindow\n", screen);
		Assert.Contains("StageLabel: ステージ 1", screen);
		Restart();
		StageSaveData saved = Singleton<LevelManager>.Instance.getStageScoreData(1);
		// After a restart, the saved stars and high score are still the preset ones, and stage 2
		// is playable.
		Assert.True(saved.star1 && saved.star2 && saved.star3 && saved.starComp);
		Assert.Equal(best.highScore, saved.highScore);
		Assert.True(Singleton<LevelManager>.Instance.getStageScoreData(2).playable);
	}

	// ---- job 10: out of balls ----

	[Fact]
	public void OutOfBallsABallBoughtWithCoinsPlaysOnFromTheLastSpot()
	{
		EnterStage(1);
		// Three hops use all three balls, each ending about a unit further left, starting from x
		// -4.
		Hop();
		Hop();
		Hop();
		Assert.Null(Ball());
		Assert.Contains("scenes: StageManager | AddBallWindow\n", Run("wait 2\nscreen"));
		Singleton<CoinManager>.Instance.addCoin(190);
		Assert.Contains("| AddBallConfirmWindow\n", Run("click HiyokoButton\nwait 1\nscreen"));
		Assert.Contains("scenes: StageManager\n", Run("click NORMAL_BALL\nclick AddPlay\nwait 1\nscreen"));
		// 10 plus 190 coins is 200, and 100 remain after buying one normal ball. Play goes on with
		// one ball at x -7 to -6, where the last hop ended.
		Assert.Equal(100, Singleton<CoinManager>.Instance.currentCoin());
		Assert.Equal(1, Stage().GetComponent<BallsManager>().ballCount());
		Assert.InRange(Ball().transform.position.x, -7f, -6f);
		Assert.Contains("onPlayerShootEvent", Pull(-150, -100));
	}

	[Fact]
	public void ShortCoinsAreRefusedAndGivingUpFailsTheStageWithARetry()
	{
		EnterStage(1);
		Hop();
		Hop();
		Hop();
		// With only 10 coins the add-ball purchase is refused: the coins stay at 10 and the
		// confirm window stays open.
		Run("wait 2\nclick HiyokoButton\nwait 1\nclick NORMAL_BALL\nclick AddPlay\nwait 1");
		Assert.Contains(NativeDialogs.Shown, d => d.Message.Contains("コインが不足"));
		Assert.Equal(10, Singleton<CoinManager>.Instance.currentCoin());
		Assert.Contains("| AddBallWindow | AddBallConfirmWindow\n", Run("screen"));
		Assert.Contains("scenes: StageManager | AddBallWindow\n", Run("click BackButton\nwait 1\nscreen"));
		Assert.Null(Ball());
		// Giving up fails the stage and sends StageFailed_1 with value 0; retry leads to stage 1's
		// start window.
		Assert.Contains("scenes: StageManager | StageFailedWindow\n", Run("click GiveUpButton\nwait 1\nscreen"));
		Assert.True(Hit("StageFailed_1", 0));
		string screen = Run("click RetryButton\nwait 3\nscreen");
		Assert.Contains("scenes: StageSelectManager | StartStageWindow\n", screen);
		Assert.Contains("StageLabel: ステージ 1", screen);
	}

	// ---- job 11: out of bounds and the water hazard ----

	[Fact]
	public void OutOfBoundsCostsPointsShowsThePopUpAndReplaysFromTheLastSpot()
	{
		EnterStage(1);
		bool lost = false;
		Stage().onPlayerOBEvent += ball => lost = true;
		// Dragging right and down sends the ball up and to the left, off the stage.
		Pull(250, -250);
		WaitFor(() => lost);
		// The penalty takes the score from 0 to between -3000 and -2900, and shows an OB pop-up
		// and a minus score number.
		Assert.InRange(Score(), -3000, -2900);
		Assert.NotNull(Stage().transform.Find("GUI/Items/OBPop(Clone)"));
		Assert.Equal("MinusScoreNumber(Clone)", Stage().GetComponentInChildren<SpriteNumber>().name);
		Assert.Null(Ball());
		WaitFor(() => Ball() != null);
		Assert.Equal(-4f, Ball().transform.position.x, 1);
		// The replay starts from the tee at x -4 with two balls left, because the lost shot used
		// one.
		Assert.Equal(2, Stage().GetComponent<BallsManager>().ballCount());
	}

	[Fact]
	public void WaterCostsPointsAndTheBallButAWaterBallFloatsOnIt()
	{
		EnterStage(2);
		// Swaps to the heavy ball before shooting into the water.
		Run("click BallSelectIcon(Clone)\nwait 1");
		bool lost = false;
		Stage().onPlayerWaterHazardEvent += ball => lost = true;
		Pull(-300, -300);
		WaitFor(() => lost);
		Assert.InRange(Score(), -3000, -2900);
		Assert.NotNull(Stage().transform.Find("GUI/Items/WaterHazardPop(Clone)"));
		WaitFor(() => Ball() != null);
		// The replay is at the tee at x -8, with the water ball in play again.
		Assert.Equal(-8f, Ball().transform.position.x, 1);
		Assert.Equal(BALL_TYPE.WATER_BALL, Ball().GetComponent<Ball>().type);
		lost = false;
		string ground = null;
		Stage().onPlayerStoppedEvent += (ball, tag, at, normal) => ground = tag;
		Pull(-300, -300);
		Run("wait 6");
		// The water ball stops on Water instead of being lost, and the score stays in the penalty
		// range.
		Assert.Equal("Water", ground);
		Assert.False(lost);
		Assert.InRange(Score(), -3000, -2800);
	}
}
