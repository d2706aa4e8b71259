/*
 * Plays through the title, the stage map and the start-stage window with the Run commands, and
 * checks the resulting screen text, object positions and active states. Markers and the camera are
 * found by object name or tag. Screen taps on markers are computed from the world positions of
 * those markers.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 1 to 4: the boot, the map, the start-stage window, the window stack and the back key.
public class FlowTests : Play
{
	[Fact]
	public void TheGameBeginsAtTheTitleWhoseStartGoesToTheHighestPlayableStageWithTheManagersKept()
	{
		// Stages 2 to 4 are unlocked before the reboot, so the title's start must place the icon
		// on stage 4, the highest playable one.
		for (int stage = 2; stage <= 4; stage++) {
			StageSaveData data = Singleton<LevelManager>.Instance.getStageScoreData(stage);
			data.playable = true;
			Singleton<LevelManager>.Instance.setStageScoreData(stage, data);
		}
		GameStart.Quit();
		GameStart.Boot();
		// Kept so that the last assertion can check that the manager object survives the scene
		// changes.
		GameObject manager = Singleton<GameStateManager>.Instance.gameObject;
		Assert.StartsWith("scenes: TitleManager\n", Run("screen"));
		Assert.Contains("scenes: StageSelectManager\n", Run("click StartButton\nscreen"));
		Assert.Equal(GameObject.Find("Stage 4").transform.position, Find<SelectIconMove>().iconSprite.position);
		Assert.Contains("StageLabel: ステージ 4", Run("tap 568 320\nscreen"));
		Assert.Same(manager, Singleton<GameStateManager>.Instance.gameObject);
	}

	[Fact]
	public void AWindowTakesTheTopAndTheBackKeyReturnsToTheSceneBelow()
	{
		string screen = Run("event STAGESELECT_SCENE/STAGE_BUTTON 1\nscreen");
		Assert.Contains("scenes: StageSelectManager | StartStageWindow\n", screen);
		// While the window is on top, the map's TouchManager is inactive; the back key activates
		// it again.
		Assert.False(GameObject.FindGameObjectWithTag("StageSelectManager").transform.Find("TouchManager").gameObject.activeSelf);
		Assert.Contains("scenes: StageSelectManager\n", Run("back\nscreen"));
		Assert.True(GameObject.FindGameObjectWithTag("StageSelectManager").transform.Find("TouchManager").gameObject.activeSelf);
	}

	[Fact]
	public void TheStartWindowShowsTheStageMissionsFromTheLevelList()
	{
		string screen = Run("event STAGESELECT_SCENE/STAGE_BUTTON 1\nscreen");
		Assert.Contains("StageLabel: ステージ 1", screen);
		// For stage 1, the window must show the values from the level list: the label "2", the
		// time limit 01:00 and three ball icons.
		Assert.Contains("Label: 2", screen);
		Assert.Contains("Label: 01:00", screen);
		Transform balls = GameObject.Find("StartStageWindow").transform.Find("GUI/Items/Frame/Balls");
		Assert.Equal(3, balls.childCount);
	}

	[Fact]
	public void TheStageIsNotEnteredBeforeItHasLoaded()
	{
		// gotoStageScene returns false while the stage is still loading, and the map stays on
		// screen.
		Assert.False(Singleton<GameStateManager>.Instance.gotoStageScene());
		Assert.Contains("scenes: StageSelectManager\n", Run("screen"));
	}

	[Fact]
	public void TheIconMovedToItsOwnStageCanStillMoveOn()
	{
		SelectIconMove icon = Find<SelectIconMove>();
		// The first move targets stage 1 and the second targets stage 2; after two seconds the
		// icon must rest on stage 2.
		icon.move(1);
		icon.move(2);
		Run("wait 2");
		Assert.Equal(GameObject.Find("Stage 2").transform.position, icon.iconSprite.position);
	}

	[Fact]
	public void ATapOnAPlayableMarkerOpensItsWindowAndALockedOneStaysShut()
	{
		// Stage 2 is locked in this run, so a tap on its marker leaves only the map on screen,
		// while a tap on stage 1 opens its window.
		Vector3 second = Camera.main.WorldToScreenPoint(GameObject.Find("Stage 2").transform.position);
		Run("tap " + (int)second.x + " " + (int)second.y);
		Assert.StartsWith("scenes: StageSelectManager\n", Run("screen"));
		Vector3 first = Camera.main.WorldToScreenPoint(GameObject.Find("Stage 1").transform.position);
		Assert.Contains("StartStageWindow", Run("tap " + (int)first.x + " " + (int)first.y + "\nscreen"));
	}

	[Fact]
	public void ADragScrollsTheMapAndItStopsAtTheBound()
	{
		ScrollMoveCamera scroll = Camera.main.GetComponent<ScrollMoveCamera>();
		float start = Camera.main.transform.position.x;
		// Dragging from x 900 to x 600, a move to the left, must move the camera to the right.
		Run("drag 900 320 600 320");
		Assert.True(Camera.main.transform.position.x > start);
		// Six long drags push past the bound; after the two-second wait, the camera must sit at
		// moveMax.x to two decimal places.
		for (int i = 0; i < 6; i++) {
			Run("drag 1100 320 100 320");
		}
		Run("wait 2");
		Assert.Equal(scroll.moveMax.x, Camera.main.transform.position.x, 2);
	}
}
