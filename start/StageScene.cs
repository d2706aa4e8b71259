using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

// The stage scene and the prefabs its layouts, balls, icons and effects reach.
public static class StageScene
{
	/// <summary>
	/// This prefix is shared by Layout and by the Resources.Load of the hole in Scene, so both must
	/// name the same path.
	/// </summary>
	const string Stage = "Prefab/Stage/";

	// Plays the part of a pop-up's animation, which BallLostPop waits on: the pop-up removes itself
	// when its animation has played.
	public class PopAnimation : MonoBehaviour
	{
		public float time = 1.5f;

		void Start()
		{
			Destroy(gameObject, time);
		}
	}

	// Plays the part of a special item's effect, whose scripts were lost with its prefab: the item's
	// turn starts when the effect appears and ends a moment later, and the effect removes itself.
	// What the item does to the play is not rebuilt.
	public class ItemEffect : MonoBehaviour
	{
		public SPECIAL_ITEMS item;
		public float time = 1.5f;

		IEnumerator Start()
		{
			// The object tagged StageManager by Scene must exist when the effect starts. Without
			// it, GetComponent is called on null and throws.
			StageManager stage = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
			stage.onUseSpecialItem(item);
			// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the effect's end
			// waits.
			yield return new WaitForSeconds(time);
			stage.onUseSpecialItemEffectEnd(item);
			Destroy(gameObject);
		}
	}

	static GameObject Effect(string name, SPECIAL_ITEMS item)
	{
		// Each effect prefab is registered under Stage/ plus its name and carries the item it
		// stands for.
		return Scenes.Prefab("Stage/" + name, () => {
			GameObject effect = Build.Obj(name, null, typeof(ItemEffect));
			effect.GetComponent<ItemEffect>().item = item;
			return effect;
		});
	}

	public static void Register()
	{
		EngineHost.RegisterScene("StageScene", Scene);
		// The project's 2D layer matrix: a ball in the hole area (CheckHole) passes through the
		// ground into the cup.
		Physics2D.IgnoreLayerCollision(LayerName.CheckHoleLayer, LayerName.GroundLayer);

		// Layout objects, by the folders StageBuildDataLoad searches.
		Layout("Background/Sky1-1", () => Backdrop("Sky1-1", 1000, 500));
		Layout("Background/Background1-1", () => Backdrop("Background1-1", 2400, 600));
		Layout("Ground/Ground01", GroundPrefab);
		Layout("Ground/GroundExtension", () => Boxed("GroundExtension", "Ground", LayerName.GroundLayer, false, 1f, 1f));
		Layout("Ground/GroundIceExtension", () => Boxed("GroundIceExtension", "Ice", LayerName.GroundLayer, false, 1f, 1f));
		Layout("Ground/Sand", () => Boxed("Sand", "Sand", LayerName.GroundLayer, false, 1f, 1f, typeof(Sand)));
		// Layer 0 is Unity's Default layer. Water is a trigger, so it reports the ball rather than
		// stopping it.
		Layout("Ground/Water", () => Boxed("Water", "Water", 0, true, 1f, 1f, typeof(Water)));
		// A bare marker: it has only its tag and no collider.
		Layout("Ground/Tea", () => Build.Tagged(new GameObject("Tea"), "Tea"));
		Layout("Ground/Hole", HolePrefab);
		Layout("Ground/EreaOverChecker", () => Boxed("EreaOverChecker", "Untagged", 0, true, 1f, 1f, typeof(SpriteRenderer), typeof(EreaOver)));
		Layout("Enemy/Enemy_Normal", () => EnemyPrefab("Enemy_Normal", false));
		Layout("Enemy/Enemy_Fly", () => EnemyPrefab("Enemy_Fly", true));
		Layout("Item/Star", () => Circle("Star", "Untagged", 0, true, 0.3f, typeof(StarItem)));
		Layout("Item/Lemon", () => Circle("Lemon", "Untagged", 0, true, 0.25f, typeof(LemonItem)));
		// The copy is needed. The lambdas run after the loop, when i is 4, so capturing i would
		// give every gate the name "Rainbow4" and order 4.
		for (int i = 1; i <= 3; i++) {
			int order = i;
			Layout("Item/Rainbow" + i, () => Gate("Rainbow" + order, order));
		}
		// The arguments are side length, hp, defence and score type. Box_s is a 0.5 square with hp
		// 50 and defence 20; the metal one is the same size with three times both.
		Layout("Object/Box_s", () => Block("Box_s", 0.5f, 50f, 20f, Box.Score_Type.Box));
		Layout("Object/Box_b", () => Block("Box_b", 1f, 100f, 30f, Box.Score_Type.Box));
		Layout("Object/MetalBox_s", () => Block("MetalBox_s", 0.5f, 150f, 60f, Box.Score_Type.MetalBox));
		Layout("Object/IceBox_s", () => Block("IceBox_s", 0.5f, 40f, 10f, Box.Score_Type.IceBox));
		Layout("Gimmick/Wind", WindPrefab);
		Layout("Gimmick/Trampoline", TrampolinePrefab);
		Layout("Gimmick/Conveyor", ConveyorPrefab);
		Layout("Gimmick/Magnet", MagnetPrefab);
		Layout("Gimmick/RollingBar", RollingBarPrefab);
		Layout("Gimmick/BoundBoard", BoundBoardPrefab);
		Layout("Gimmick/StickyBoard", StickyBoardPrefab);

		// Mission icons, with the children their Disp script reads.
		Icon("Main_HoleIn", typeof(DispMainmissionHoleIn), null);
		Icon("Main_Enemy", typeof(DispMainmissionEnemy), "Label");
		Icon("Main_GetStar", typeof(DispMainmissionStar), "Label");
		Icon("Main_Score", typeof(DispMainmissionScore), "Icon");
		Icon("Main_Rainbow", typeof(DispMainmissionRainbow), "Label");
		Icon("Sub_Enemy", typeof(DispSubmissionEnemy), "Label");
		Icon("Sub_GetStar", typeof(DispSubmissionStar), "Label");
		Icon("Sub_NoBreakBox", typeof(DispSubmissionNoBreakBox), null);
		Icon("Sub_NoOB", typeof(DispSubmissionNoOB), null);
		Icon("Sub_NoSand", typeof(DispSubmissionNoSand), null);
		Icon("Sub_NoWater", typeof(DispSubmissionNoWater), null);
		Icon("Sub_Score", typeof(DispSubmissionScore), "Icon");
		Icon("Sub_TimeLimit", typeof(DispSubmissionTime), "TimeDisp");
		Icon("Sub_Stroke", typeof(DispSubmissionStroke), "Label");
	}

	static void Layout(string path, Func<GameObject> build)
	{
		EngineHost.RegisterPrefab(Stage + path, build);
	}

	// The StageManager object with its GUI, touches and the prefabs its scripts hold, and the
	// stage's own camera.
	static void Scene()
	{
		GameObject root = Build.Tagged(new GameObject("StageManager"), "StageManager");
		Build.Path(root, "GUI/UnableNGUITouchPanel", typeof(BoxCollider));
		GameObject items = Build.Path(root, "GUI/Items");
		Build.Path(items, "MissionIconGroup", typeof(TweenPosition), typeof(MissionIconMove));
		Build.Path(items, "MissionIconGroup/MissionIcon");
		GameObject select = Build.Path(items, "BallSelectGroup/BallSelect", typeof(TweenPosition), typeof(SelectBallView), typeof(SelectBallController));
		// NGUI tweeners play while enabled. This one, and those turned off below, stay still until
		// something enables them.
		select.GetComponent<TweenPosition>().enabled = false;
		select.GetComponent<SelectBallController>().ballIconPrefab = Scenes.Prefab("Stage/BallSelectIcon", () => Build.Obj("BallSelectIcon", null, typeof(UISprite), typeof(BoxCollider), typeof(SelectBallDispIcon)));
		Build.Path(items, "Score", typeof(UILabel), typeof(DispScore));
		Build.Path(items, "Stroke", typeof(UILabel), typeof(DispStroke));
		GameObject pause = Scenes.Button(items, "PauseButton", BaseEventEnum.STAGE_PAUSE_START);
		pause.AddComponent<TweenPosition>();
		pause.AddComponent<PauseButtonMove>();
		Scenes.Button(items, "ShopButton", BaseEventEnum.SM_CLICK_SHOP_BTN);
		SpecialItems(items);
		Build.Obj("TouchManager", root, typeof(StageTouches));
		Build.Obj("EquipedSpecialItems", root);

		root.AddComponent<LevelScore>();
		root.AddComponent<LevelStroke>();
		BallsManager balls = root.AddComponent<BallsManager>();
		balls.normalPrefab = Scenes.Prefab("Stage/NormalBall", () => BallPrefab("NormalBall", BALL_TYPE.NORMAL_BALL));
		balls.backspinPrefab = Scenes.Prefab("Stage/BackSpinBall", () => BallPrefab("BackSpinBall", BALL_TYPE.BACKSPIN_BALL));
		balls.waterPrefab = Scenes.Prefab("Stage/WaterBall", () => BallPrefab("WaterBall", BALL_TYPE.WATER_BALL));
		balls.precipitatePrefab = Scenes.Prefab("Stage/PrecipitateBall", () => BallPrefab("PrecipitateBall", BALL_TYPE.PRECIPITATE_BALL));
		balls.heavyPrefab = Scenes.Prefab("Stage/HeavyBall", () => BallPrefab("HeavyBall", BALL_TYPE.HEAVY_BALL));
		balls.bomberPrefab = Scenes.Prefab("Stage/BomberBall", () => BallPrefab("BomberBall", BALL_TYPE.BOMBER_BALL));
		root.AddComponent<StageBuildDataLoad>();
		root.AddComponent<StageStartCameraMove>();
		BonusEvents bonus = root.AddComponent<BonusEvents>();
		Build.Set(bonus, "bonusPopPrefab", Scenes.Prefab("Stage/BonusPop", () => new GameObject("BonusPop")));
		Build.Set(bonus, "bonusEffectPrefab", Scenes.Prefab("Stage/BonusEffect", () => new GameObject("BonusEffect")));
		UseItemManager use = root.AddComponent<UseItemManager>();
		Build.Set(use, "atomicBombItemPrefab", Effect("AtomicBombItem", SPECIAL_ITEMS.ATOMICBOMB_ITEM));
		Build.Set(use, "holeInItemPrefab", Effect("HoleInItem", SPECIAL_ITEMS.HOLEIN_ITEM));
		Build.Set(use, "ignoreItemPrefab", Effect("IgnoreItem", SPECIAL_ITEMS.IGNORE_ITEM));
		Build.Set(use, "magnetItemPrefab", Effect("MagnetItem", SPECIAL_ITEMS.MAGNET_ITEM));
		Build.Set(use, "powerUpItemPrefab", Effect("PowerUpItem", SPECIAL_ITEMS.POWERUP_ITEM));
		Build.Set(use, "itemUsePopPrefab", Scenes.Prefab("Stage/ItemUsePop", () => Build.Obj("ItemUsePop", null, typeof(UISprite), typeof(SpecialItemPop))));
		BallLostPop lost = root.AddComponent<BallLostPop>();
		Build.Set(lost, "obPopPrefab", Scenes.Prefab("Stage/OBPop", () => Build.Obj("OBPop", null, typeof(PopAnimation))));
		Build.Set(lost, "waterHazardPopPrefab", Scenes.Prefab("Stage/WaterHazardPop", () => Build.Obj("WaterHazardPop", null, typeof(PopAnimation))));
		// This loads the hole registered under Ground/Hole above. Changing either path alone
		// leaves MakeHole without its prefab.
		root.AddComponent<MakeHole>().holePrefab = (GameObject)Resources.Load(Stage + "Ground/Hole", typeof(GameObject));
		Build.Set(root.AddComponent<CreateSocreNumberDisp>(), "numberPrefab", Scenes.Prefab("Stage/ScoreNumber", () => Number("ScoreNumber")));
		// Gets the component added one line up; a second AddComponent would add a second one.
		Build.Set(root.GetComponent<CreateSocreNumberDisp>(), "minusNumberPrefab", Scenes.Prefab("Stage/MinusScoreNumber", () => Number("MinusScoreNumber")));
		Build.Set(root.AddComponent<CreateDamageNumberDisp>(), "numberPrefab", Scenes.Prefab("Stage/DamageNumber", () => Number("DamageNumber")));
		Build.Set(root.AddComponent<CreateScoreNumberGUI>(), "GUINumberPrefab", Scenes.Prefab("Stage/GUINumber", GuiNumber));
		// Added last. Unity runs Awake inside AddComponent, so by then every component and field
		// above is already on the root.
		root.AddComponent<StageManager>();

		Scenes.MainCamera(typeof(Camera2DFollow), typeof(CameraCorrect), typeof(CameraPinchDrag), typeof(CameraShootingZoom), typeof(CameraDraggingZoomOut), typeof(CameraMoveManager));
	}

	// The fruit button, the item buttons it slides out (each with its stock label) and their back.
	static void SpecialItems(GameObject items)
	{
		GameObject button = Build.Path(items, "SpecialItemButton", typeof(BoxCollider), typeof(Animator), typeof(TweenPosition));
		// One button per item except NONE, named by the enum value under Buttons/.
		foreach (SPECIAL_ITEMS item in Enum.GetValues(typeof(SPECIAL_ITEMS))) {
			if (item != SPECIAL_ITEMS.NONE) {
				GameObject use = Build.Path(button, "Buttons/" + item, typeof(BoxCollider), typeof(Animator), typeof(UseSpecialItemButton));
				use.GetComponent<UseSpecialItemButton>().item = item;
				Build.Path(use, "Label", typeof(UILabel));
			}
		}
		GameObject back = Build.Path(button, "SpecialItemBack", typeof(UISprite));
		// Zero offsets on all four sides make the back take the button's bounds.
		back.GetComponent<UISprite>().SetAnchor(button, 0, 0, 0, 0);
		back.AddComponent<MoveSlicedSprite>();
		button.AddComponent<SpecialItemButton>();
		button.AddComponent<SpecialItemButtonMove>();
	}

	// ---- balls ----

	static GameObject BallPrefab(string name, BALL_TYPE type)
	{
		GameObject ball = Build.Tagged(Build.Obj(name, null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(BallGroundChecker), typeof(Ball), typeof(BallPhysics), typeof(BallShooter), typeof(OrbitLine)), "Player");
		ball.layer = LayerName.PlayerLayer;
		ball.GetComponent<CircleCollider2D>().radius = 0.25f;
		Build.Path(ball, "Eyes", typeof(SpriteRenderer));
		Build.Path(ball, "Lip", typeof(SpriteRenderer));
		Ball script = ball.GetComponent<Ball>();
		script.type = type;
		script.attack = 15f;
		// The ball sounds follow the ball type: touch, then shoot, ten apart.
		SE_TAG touch = (SE_TAG)((int)SE_TAG.BALL_NORMAL_TOUCH + 10 * ((int)type - 1));
		// A type valued 1 gets BALL_NORMAL_TOUCH itself. One valued 3 gets BALL_NORMAL_TOUCH + 20
		// and shoots with + 21. Casting an int to an enum never fails, so a new ball type needs
		// its pair of sounds at that place in SE_TAG.
		Build.Set(script, "toucheSE", touch);
		Build.Set(script, "shootSE", touch + 1);
		Build.Set(script, "impactSE", SE_TAG.BALL_BOUND);

		// Percent of speed and spin kept per counted contact, by what the ball touches.
		BallPhysics physics = ball.GetComponent<BallPhysics>();
		// For example, ground at 97 keeps 97% per contact, about 74% after ten contacts; sand at
		// 80 leaves about 51% after three.
		Damping(physics, "ground", 97f);
		Damping(physics, "green", 96f);
		Damping(physics, "sand", 80f);
		Damping(physics, "water", 90f);
		Damping(physics, "ice", 99.5f);
		Damping(physics, "block", 95f);
		Damping(physics, "enemy", 95f);

		Build.Set(ball.GetComponent<BallShooter>(), "arrowPrefab", Scenes.Prefab("Stage/Arrow", ArrowPrefab));
		Build.Set(ball.GetComponent<BallShooter>(), "touchEreaDispPrefab", Scenes.Prefab("Stage/TouchEreaDisp", () => Build.Obj("TouchEreaDisp", null, typeof(SpriteRenderer), typeof(TouchEreaDisp))));
		Build.Set(ball.GetComponent<OrbitLine>(), "pointSpritePrefab", Scenes.Prefab("Stage/OrbitPoint", () => new GameObject("OrbitPoint")));

		switch (type) {
		case BALL_TYPE.BACKSPIN_BALL:
			ball.AddComponent<BackSpinBall>().rollingSE = SE_TAG.BALL_BACKSPIN_ROLLING;
			break;
		case BALL_TYPE.PRECIPITATE_BALL:
			ball.AddComponent<PrecipitateBall>();
			break;
		case BALL_TYPE.WATER_BALL:
			ball.AddComponent<TweenPosition>().enabled = false;
			ball.AddComponent<TweenRotation>().enabled = false;
			ball.AddComponent<WaterBall>().waterDonutPrefab = Scenes.Prefab("Stage/WaterDonut", () => new GameObject("WaterDonut"));
			break;
		case BALL_TYPE.HEAVY_BALL:
			// Three times the default mass of 1, with twice the attack.
			ball.GetComponent<Rigidbody2D>().mass = 3f;
			script.attack = 30f;
			break;
		case BALL_TYPE.BOMBER_BALL:
			ball.AddComponent<SpriteRenderer>();
			ball.AddComponent<BomberBall>();
			Build.Path(ball, "Fire").SetActive(false);
			break;
		}
		return ball;
	}

	static void Damping(BallPhysics physics, string surface, float keep)
	{
		// VelocityValue is a private nested type of BallPhysics, so it is found and built by
		// reflection, and the true allows its non-public constructor. If it is renamed or made
		// public, GetNestedType gives null and CreateInstance throws.
		object value = Activator.CreateInstance(typeof(BallPhysics).GetNestedType("VelocityValue", BindingFlags.NonPublic), true);
		// Speed and spin keep the same percent, and each surface gets its own instance.
		Build.Set(value, "decVelocity", keep);
		Build.Set(value, "decAngularVelocity", keep);
		// The surface string must be the name of a BallPhysics field.
		Build.Set(physics, surface, value);
	}

	// Three parts, each the child of the one before; Arrow reads their sprites' sizes.
	static GameObject ArrowPrefab()
	{
		GameObject arrow = Build.Obj("Arrow", null, typeof(Arrow));
		GameObject part = arrow;
		// Each part hangs under the one before. The middle one is 60 wide and the ends 30, all 40
		// high.
		for (int i = 0; i < 3; i++) {
			part = Build.Obj("Part" + i, part, typeof(SpriteRenderer));
			part.GetComponent<SpriteRenderer>().sprite = Scenes.Blank("Arrow" + i, i == 1 ? 60 : 30, 40);
		}
		return arrow;
	}

	// ---- numbers and icons ----

	static GameObject Number(string name)
	{
		GameObject number = Build.Obj(name, null, typeof(SpriteNumber), typeof(TweenPosition), typeof(TweenScale));
		number.GetComponent<TweenPosition>().enabled = false;
		number.GetComponent<TweenScale>().enabled = false;
		return number;
	}

	static GameObject GuiNumber()
	{
		GameObject number = Build.Obj("GUINumber", null, typeof(UILabel), typeof(TweenPosition), typeof(TweenScale), typeof(TweenAlpha));
		// All three tweens derive from NGUI's UITweener, so this turns off each one.
		foreach (UITweener tween in number.GetComponents<UITweener>()) {
			tween.enabled = false;
		}
		return number;
	}

	// An icon with its check and fail marks (shown by the script) and the part it draws on.
	static void Icon(string name, Type disp, string part)
	{
		Layout("MissionDisp/" + name, () => {
			GameObject icon = Build.Obj(name, null, disp);
			Build.Path(icon, "Check").SetActive(false);
			Build.Path(icon, "NG").SetActive(false);
			if (part != null) {
				// A part named Label becomes a UILabel and any other name a UISprite; a null part
				// adds nothing.
				Build.Path(icon, part, part == "Label" ? typeof(UILabel) : typeof(UISprite));
			}
			return icon;
		});
	}

	// ---- layout objects ----

	static GameObject Boxed(string name, string tag, int layer, bool trigger, float width, float height, params Type[] scripts)
	{
		GameObject obj = Build.Tagged(Build.Obj(name, null, typeof(BoxCollider2D)), tag);
		obj.layer = layer;
		obj.GetComponent<BoxCollider2D>().isTrigger = trigger;
		obj.GetComponent<BoxCollider2D>().size = new Vector2(width, height);
		foreach (Type type in scripts) {
			obj.AddComponent(type);
		}
		return obj;
	}

	static GameObject Circle(string name, string tag, int layer, bool trigger, float radius, params Type[] scripts)
	{
		GameObject obj = Build.Tagged(Build.Obj(name, null, typeof(CircleCollider2D)), tag);
		obj.layer = layer;
		obj.GetComponent<CircleCollider2D>().isTrigger = trigger;
		obj.GetComponent<CircleCollider2D>().radius = radius;
		foreach (Type type in scripts) {
			obj.AddComponent(type);
		}
		return obj;
	}

	// Sky and backgrounds: BackGroundMove sizes them by their sprites.
	static GameObject Backdrop(string name, int width, int height)
	{
		GameObject obj = Build.Obj(name, null, typeof(SpriteRenderer));
		obj.GetComponent<SpriteRenderer>().sprite = Scenes.Blank(name, width, height);
		return obj;
	}

	// The ground root: a unit box the layout scales, with the mesh StageBuildDataLoad fills.
	static GameObject GroundPrefab()
	{
		GameObject root = Build.Tagged(Build.Obj("Ground01", null, typeof(Destroy2D)), "GroundRoot");
		GameObject ground = Build.Tagged(Build.Obj("Ground", root, typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider2D)), "Ground");
		ground.layer = LayerName.GroundLayer;
		return root;
	}

	// The hole on the ground line: its area (a narrow column over the cup), the cup below the
	// ground that holds a ball falling through it, the flag, and the hole-in check at the bottom.
	static GameObject HolePrefab()
	{
		// The box is the only trigger. It is 0.3 wide and runs from y -0.7 to 0.1, with its centre
		// at -0.3.
		GameObject hole = Boxed("Hole", "Hole", LayerName.HoleLayer, true, 0.3f, 0.8f, typeof(PolygonCollider2D), typeof(Hole));
		hole.GetComponent<BoxCollider2D>().center = new Vector2(0f, -0.3f);
		// The polygon is solid and outlines the cup: an inside 0.8 wide and 0.6 deep, with walls
		// and floor 0.1 thick.
		hole.GetComponent<PolygonCollider2D>().points = new[] {
			new Vector2(-0.5f, 0f), new Vector2(-0.4f, 0f), new Vector2(-0.4f, -0.6f), new Vector2(0.4f, -0.6f),
			new Vector2(0.4f, 0f), new Vector2(0.5f, 0f), new Vector2(0.5f, -0.7f), new Vector2(-0.5f, -0.7f)
		};
		GameObject flag = Boxed("Flag", "Untagged", LayerName.HoleLayer, true, 0.1f, 1f, typeof(TweenScale), typeof(Flag));
		flag.transform.parent = hole.transform;
		// With its centre at 0.5 and a height of 1, the flag's box runs from the ground line to 1
		// above it.
		flag.GetComponent<BoxCollider2D>().center = new Vector2(0f, 0.5f);
		flag.GetComponent<TweenScale>().enabled = false;
		GameObject check = Boxed("HoleInCheck", "Untagged", LayerName.HoleLayer, true, 0.6f, 0.1f, typeof(HoleInCheck));
		check.transform.parent = hole.transform;
		// Spans y -0.6 to -0.5 and x -0.3 to 0.3, just above the cup floor.
		check.GetComponent<BoxCollider2D>().center = new Vector2(0f, -0.55f);
		return hole;
	}

	static GameObject EnemyPrefab(string name, bool flying)
	{
		GameObject enemy = Circle(name, "Enemy", LayerName.EnemyLayer, false, 0.4f, typeof(Rigidbody2D));
		Build.Path(enemy, "Band").SetActive(false);
		Build.Path(enemy, "DamageFace").SetActive(false);
		if (flying) {
			// It floats on its balloon; when the balloon breaks it falls.
			enemy.GetComponent<Rigidbody2D>().gravityScale = 0f;
			enemy.AddComponent<EnemyFly>();
			enemy.AddComponent<EnemyFlyMove>();
			enemy.AddComponent<EnemyFlyRoll>();
			GameObject balloon = Build.Path(enemy, "Balloon", typeof(Animator), typeof(CircleCollider2D), typeof(EnemyBalloon));
			// 0.7 is the body's radius of 0.4 plus the balloon's 0.3, so the two circles touch.
			balloon.transform.localPosition = new Vector3(0f, 0.7f, 0f);
			balloon.GetComponent<CircleCollider2D>().radius = 0.3f;
			Build.Set(balloon.GetComponent<EnemyBalloon>(), "breakSE", SE_TAG.ENEMY_BALLOON);
		} else {
			enemy.AddComponent<Enemy>();
		}
		// This relies on the Enemy or EnemyFly added above being a BreakObject. Both kinds get the
		// same hp and defence.
		enemy.GetComponent<BreakObject>().hp = 60f;
		enemy.GetComponent<BreakObject>().defence = 10f;
		return enemy;
	}

	static GameObject Block(string name, float size, float hp, float defence, Box.Score_Type score)
	{
		GameObject block = Boxed(name, "Block", LayerName.BlockLayer, false, size, size, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Box));
		Box box = block.GetComponent<Box>();
		box.hp = hp;
		box.defence = defence;
		box.scoreType = score;
		return block;
	}

	static GameObject Gate(string name, int order)
	{
		GameObject gate = Boxed(name, "RainbowGate", 0, true, 0.4f, 1.2f, typeof(RainbowGate));
		Build.Set(gate.GetComponent<RainbowGate>(), "myOrder", order);
		return gate;
	}

	// ---- gimmicks ----

	static GameObject WindPrefab()
	{
		GameObject wind = Boxed("Wind", "Untagged", 0, true, 1f, 1f, typeof(SpriteRenderer), typeof(Wind));
		Build.Set(wind.GetComponent<Wind>(), "windParts", Scenes.Prefab("Stage/WindParts", () => {
			GameObject parts = Build.Obj("WindParts", null, typeof(SpriteRenderer), typeof(WindParts));
			Build.Set(parts.GetComponent<WindParts>(), "windSprites", new Sprite[1]);
			return parts;
		}));
		return wind;
	}

	// A head on a spring: the trigger over the head sets the spring off, which throws the head up.
	static GameObject TrampolinePrefab()
	{
		GameObject trampoline = Boxed("Trampoline", "Untagged", 0, true, 1f, 0.4f, typeof(SpringJoint2D), typeof(Trampoline));
		// The trigger spans y 0.1 to 0.5 and the head's box y 0 to 0.2, so the trigger overlaps
		// the head's top half.
		trampoline.GetComponent<BoxCollider2D>().center = new Vector2(0f, 0.3f);
		Build.Set(trampoline.GetComponent<Trampoline>(), "trampolineSE", SE_TAG.GIMMICK_TRAMPOLINE);
		GameObject head = Boxed("Head", "Gimmick", 0, false, 1f, 0.2f, typeof(Rigidbody2D));
		head.transform.parent = trampoline.transform;
		head.transform.localPosition = new Vector3(0f, 0.1f, 0f);
		// Kinematic, so gravity and hits do not move the head.
		head.GetComponent<Rigidbody2D>().isKinematic = true;
		trampoline.GetComponent<SpringJoint2D>().connectedBody = head.GetComponent<Rigidbody2D>();
		Build.Path(trampoline, "Spring", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = Scenes.Blank("Spring", 100, 50);
		return trampoline;
	}

	// The placed box gives the belt's width; the moving parts (as wide as their sprite) and the
	// two end pieces are made at start.
	static GameObject ConveyorPrefab()
	{
		GameObject conveyor = Boxed("Conveyor", "Untagged", 0, false, 1f, 1f, typeof(SpriteRenderer), typeof(Conveyor));
		Build.Set(conveyor.GetComponent<Conveyor>(), "conveyorParts", Scenes.Prefab("Stage/ConveyorParts", () => {
			GameObject parts = Boxed("ConveyorParts", "Gimmick", 0, false, 1f, 0.2f, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(ConveyorParts));
			parts.GetComponent<Rigidbody2D>().isKinematic = true;
			// Conveyor places each part by its left edge.
			parts.GetComponent<BoxCollider2D>().center = new Vector2(0.5f, 0f);
			parts.GetComponent<SpriteRenderer>().sprite = Scenes.Blank("ConveyorParts", 100, 20);
			return parts;
		}));
		Build.Set(conveyor.GetComponent<Conveyor>(), "conveyorEdgeParts", Scenes.Prefab("Stage/ConveyorEdge", () => new GameObject("ConveyorEdge")));
		return conveyor;
	}

	static GameObject MagnetPrefab()
	{
		GameObject magnet = Circle("Magnet", "Untagged", 0, true, 1f, typeof(Magnet));
		Build.Set(magnet.GetComponent<Magnet>(), "magnaetParts", Scenes.Prefab("Stage/MagnetParts", () => Build.Obj("MagnetParts", null, typeof(LineRenderer), typeof(MagnetParts))));
		return magnet;
	}

	// A bar turned by its script about its centre.
	static GameObject RollingBarPrefab()
	{
		GameObject bar = Boxed("RollingBar", "Gimmick", 0, false, 2f, 0.2f, typeof(Rigidbody2D), typeof(RollingBar));
		bar.GetComponent<Rigidbody2D>().isKinematic = true;
		return bar;
	}

	static GameObject BoundBoardPrefab()
	{
		GameObject board = Boxed("BoundBoard", "Gimmick", 0, false, 1f, 1f, typeof(BoundBoard));
		Build.Set(board.GetComponent<BoundBoard>(), "boundSE", SE_TAG.GIMMICK_BOUNCE);
		// A bounciness of 1 returns the full speed on each hit. Each built board gets its own
		// material.
		PhysicsMaterial2D bounce = new PhysicsMaterial2D("BoundBoard");
		bounce.bounciness = 1f;
		board.GetComponent<BoxCollider2D>().sharedMaterial = bounce;
		return board;
	}

	static GameObject StickyBoardPrefab()
	{
		GameObject board = Boxed("StickyBoard", "Gimmick", 0, false, 1f, 1f, typeof(StickyBoard));
		Build.Set(board.GetComponent<StickyBoard>(), "stickySE", SE_TAG.GIMMICK_STICK);
		return board;
	}
}
