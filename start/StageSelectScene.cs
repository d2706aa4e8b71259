/*
 * Builds the stage-select scene from code, plus three prefab makers it and the start-stage window
 * use. StageSelectScene reads the stage count once and uses it to size everything: one path node
 * and marker slot per stage, a blank map as wide as the path plus margins, and a camera that
 * follows the icon within that map. StageButton and BallIcon return template objects that Prefab
 * turns into the marker and ball-icon prefabs. StartStageWindow builds the window's hierarchy and
 * hands its manager the sprite names for missions and stars.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The stage-select map: the markers on the icon's path, the touches, the map camera, and the
// start-stage window opened over it.
public static partial class Scenes
{
	// Path points are this far apart in world units; marker n stands on point n - 1.
	public const float NodeSpace = 2f;

	static void StageSelectScene()
	{
		// Every count below derives from this value: the path nodes, the stageNodeNumber slots and
		// the map width.
		int stages = Singleton<LevelManager>.Instance.maxStageNumber();

		GameObject root = Build.Tagged(new GameObject("StageSelectManager"), "StageSelectManager");
		iTweenPath path = root.AddComponent<iTweenPath>();
		path.pathName = "HiyokoMovePath";
		SelectIconMove icon = root.AddComponent<SelectIconMove>();
		icon.stageNodeNumber = new int[stages];
		// Stage index i gets node i at x = i * NodeSpace, so stageNodeNumber maps each stage to
		// its own node. For example, with 5 stages the nodes sit at x = 0, 2, 4, 6 and 8.
		for (int i = 0; i < stages; i++) {
			path.nodes.Add(new Vector3(i * NodeSpace, 0f, 0f));
			icon.stageNodeNumber[i] = i;
		}
		icon.iconSprite = Build.Obj("Hiyoko", root, typeof(SpriteRenderer)).transform;
		Build.Obj("Stages", root);
		Build.Obj("TouchManager", root, typeof(StageSelectTouches));
		Build.Path(root, "GUI/UnableNGUITouchPanel", typeof(BoxCollider));
		Build.Obj("Unable2DTouchPanel", root, typeof(BoxCollider2D)).transform.position = new Vector3(0f, 0f, -1f);
		root.AddComponent<DeployStageButtons>().stageButtonPrefab = Prefab("StageButton", StageButton);
		// The debug buttons that set up a marker of their own and replay its clear motion.
		GameObject test = (GameObject)UnityEngine.Object.Instantiate(Prefab("StageButton", StageButton), new Vector3(0f, -3f, 0f), Quaternion.identity);
		test.name = "TestStage";
		Build.Obj("TestStageClear", root, typeof(_testStageClear)).GetComponent<_testStageClear>().stage = test.GetComponent<StageButton>();
		root.AddComponent<StageSelectRandomADs>();
		root.AddComponent<StageSelectManager>();

		// The map art sets the scroll bounds: one blank map as wide as the path and a screen each side.
		float width = (stages - 1) * NodeSpace + 20f;
		GameObject map = Build.Obj("Map", null, typeof(SpriteRenderer));
		// Centring the map on half the path length makes the margin equal at both ends. The z of 1
		// keeps it apart from the path's z of 0.
		map.transform.position = new Vector3((stages - 1) * NodeSpace * 0.5f, 0f, 1f);
		// The blank sprite's pixel width is the world width times 100, so 28 units give 2800.
		map.GetComponent<SpriteRenderer>().sprite = Blank("Map", (int)(width * 100), 1000);

		GameObject camera = MainCamera(typeof(Camera2DFollow), typeof(ScrollMoveCamera), typeof(StageSelecCameraMoveLimiter));
		// The camera tracks the icon sprite rather than the root, so it moves as the icon walks
		// the path.
		camera.GetComponent<Camera2DFollow>().target = icon.iconSprite;
		StageSelecCameraMoveLimiter limiter = camera.GetComponent<StageSelecCameraMoveLimiter>();
		// All three limiter map fields get the same map object, so every bound the limiter derives
		// comes from this one sprite. The fields are given by name as strings.
		Build.Set(limiter, "firstMapObject", map);
		Build.Set(limiter, "unclearedFinalMapObject", map);
		Build.Set(limiter, "clearedFinalMapObject", map);
	}

	// A stage marker: its ground, flower and stars, its number, and the collider a tap hits.
	static GameObject StageButton()
	{
		GameObject button = Build.Obj("StageButton", null, typeof(BoxCollider2D), typeof(Animator), typeof(StageButton), typeof(StageSelectButton));
		StageButton stage = button.GetComponent<StageButton>();
		// Each stage-state sprite is a 100 by 100 blank.
		stage.stageSprite = new StageButton.StageSprites();
		stage.stageSprite.clearStageSprite = Blank("ClearStage", 100, 100);
		stage.stageSprite.nextStageSprite = Blank("NextStage", 100, 100);
		stage.stageSprite.noPlayStageSprite = Blank("NoPlayStage", 100, 100);
		stage.starSprite = new StageButton.StarSprites();
		stage.stageClearEffect = Build.Obj("StageClearEffect", null);
		stage.stageClearEffectTriStar = Build.Obj("StageClearEffectTriStar", null);
		Build.Path(button, "Base", typeof(TweenScale));
		// The ground, flower and three stars are SpriteRenderer children under Base, which itself
		// carries the TweenScale.
		foreach (string part in new[] { "Base/Base", "Base/Flower", "Base/Star1", "Base/Star2", "Base/Star3" }) {
			Build.Path(button, part, typeof(SpriteRenderer));
		}
		SpriteNumber number = Build.Path(button, "Number", typeof(SpriteNumber)).GetComponent<SpriteNumber>();
		// Slot i holds the sprite for digit i. This loop requires numberSprites to have at least
		// ten slots.
		for (int i = 0; i < 10; i++) {
			number.numberSprites[i] = Blank("Number" + i, 30, 40);
		}
		return button;
	}

	// The start-stage window: the stage's missions, stars and balls, and its buttons' events.
	static void StartStageWindow()
	{
		GameObject root = Build.Tagged(new GameObject("StartStageWindow"), "StartStageWindowManager");
		Build.Path(root, "GUI/UnableNGUITouchPanel", typeof(BoxCollider));
		// Each of the main and two sub mission icons gets a sprite with a Label child.
		foreach (string icon in new[] { "Main", "Sub1", "Sub2" }) {
			Build.Path(root, "GUI/Items/Frame/MissionIcon/" + icon, typeof(UISprite));
			Build.Path(root, "GUI/Items/Frame/MissionIcon/" + icon + "/Label", typeof(UILabel));
		}
		foreach (string star in new[] { "Star1", "Star2", "Star3" }) {
			Build.Path(root, "GUI/Items/Frame/Stars/" + star, typeof(UISprite));
		}
		Build.Path(root, "GUI/Items/Frame/StageLabel", typeof(UILabel));
		Build.Path(root, "GUI/Items/Frame/Balls");
		// Each button is built at its path with the event id it sends.
		Button(root, "GUI/Items/Frame/HelpButton", 602);
		Button(root, "GUI/Items/Frame/PlayButton", 603);
		Button(root, "GUI/Items/Frame/BackButton", 604);

		StartStageWindowManager manager = root.AddComponent<StartStageWindowManager>();
		manager.ballIconPrefab = Prefab("BallIcon", BallIcon);
		StartStageWindowManager.MainMission main = new StartStageWindowManager.MainMission();
		main.GolfSprite = "Main_HoleIn";
		main.ScoreLimitSprite = "Main_Score";
		main.DestroyEnemySprite = "Main_Enemy";
		main.ItemCollectorSprite = "Main_GetStar";
		main.ThroughOrderSprite = "Main_Rainbow";
		// The sprite-name sets are handed over by field name as a string, so these strings must
		// match StartStageWindowManager's fields.
		Build.Set(manager, "mainMissionSprites", main);
		StartStageWindowManager.SubMission sub = new StartStageWindowManager.SubMission();
		sub.ScoreLimitSprite = "Sub_Score";
		sub.GetStarSprite = "Sub_GetStar";
		sub.TimeLimitSprite = "Sub_TimeLimit";
		sub.DestroyEnemySprite = "Sub_Enemy";
		sub.UnderStrokeSprite = "Sub_Stroke";
		sub.NoObSprite = "Sub_NoOB";
		sub.NoSandSprite = "Sub_NoSand";
		sub.NoBreakBlockSprite = "Sub_NoBreakBox";
		sub.NoWaterSprite = "Sub_NoWater";
		Build.Set(manager, "subMissionSprites", sub);
		StartStageWindowManager.Star stars = new StartStageWindowManager.Star();
		stars.Star1Sprite = "Star1";
		stars.Star2Sprite = "Star2";
		stars.Star3Sprite = "Star3";
		stars.NotGetStarSprite = "NoStar";
		Build.Set(manager, "starSprites", stars);
	}

	// A ball icon of the start window; its atlas holds the sizes of the ball list sprites.
	static GameObject BallIcon()
	{
		GameObject icon = Build.Obj("BallIcon", null, typeof(UISprite));
		UIAtlas atlas = Build.Obj("BallAtlas", null, typeof(UIAtlas)).GetComponent<UIAtlas>();
		// The atlas lists six 50 by 50 entries, and the icon starts on the first one.
		foreach (string name in new[] { "List_Normal", "List_BackSpin", "List_Precipitate", "List_Water", "List_Heavy", "List_Bomber" }) {
			atlas.spriteList.Add(new UISpriteData(name, 50, 50));
		}
		icon.GetComponent<UISprite>().atlas = atlas;
		icon.GetComponent<UISprite>().spriteName = "List_Normal";
		return icon;
	}
}
