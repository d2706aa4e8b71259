using System;
using System.Collections.Generic;
using UnityEngine;

// The first scene: the game's common managers, kept across scene loads, and the GUI root and
// camera that the pop-ups and touches look up by tag.
public static class Common
{
	/// <summary>
	/// Each manager is a root object kept across loads. GuiRoot is built before Achievements,
	/// CommonGui and LoginBonus, and the achievement pop-up and board find it through the "GUIRoot"
	/// tag it sets.
	/// </summary>
	public static void Build()
	{
		// The event connection and the save come first: the others subscribe or read in OnEnable.
		Keep(Obj("FSMEventConnection", typeof(FsmEventConnection)));
		Keep(Obj("SaveManager", typeof(SaveManager)));
		Keep(Obj("LevelManager", typeof(LevelManager)));
		Keep(Obj("ItemManager", typeof(ItemManager)));
		Keep(Obj("CoinManager", typeof(CoinManager)));
		Keep(Obj("FelloManager", typeof(FelloPush), typeof(PushNotification)));
		Keep(Obj("HeartManager", typeof(HeartManager)));
		Keep(Audio());
		Keep(Obj("AnalyticsManager", typeof(AnalyticsManager)));
		Keep(Obj("DialogMessageManager", typeof(ErrorMessageDialogManager)));
		Keep(Ranking());
		Keep(Ads());
		GameObject gui = Keep(GuiRoot());
		Keep(Achievements());
		Keep(CommonGui(gui));
		Keep(LoginBonus(gui));
		Keep(Obj("ShoppingManager", typeof(ItemShopManager), typeof(CoinShopManager)));
		Keep(Obj("RewardManager", typeof(RewardManager)));
		Keep(Obj("GameStateManager", typeof(GameStateManager)));
	}

	static GameObject Obj(string name, params Type[] components)
	{
		// A null parent keeps each manager a root object, and Unity's DontDestroyOnLoad only
		// applies to root objects.
		return global::Build.Obj(name, null, components);
	}

	static GameObject Keep(GameObject obj)
	{
		// Returns its argument so an object can be built, kept and used in one expression.
		UnityEngine.Object.DontDestroyOnLoad(obj);
		return obj;
	}

	// Every music and sound tag gets a path under Sound/ (the clips are blank placeholders).
	static GameObject Audio()
	{
		GameObject obj = new GameObject("AudioManager");
		AudioTag tags = obj.AddComponent<AudioTag>();
		// The tag, key, path and volume lists are parallel: one entry per enum value, in enum
		// order, at the same index in all four. A tag named X gets "Sound/BGM/X" at volume 1.
		foreach (BGM_TAG tag in Enum.GetValues(typeof(BGM_TAG))) {
			tags.bgmTagStrings.Add(tag.ToString());
			tags.bgmKeys.Add(tag);
			tags.bgmValues.Add("Sound/BGM/" + tag);
			tags.bgmVolume.Add(1f);
		}
		foreach (SE_TAG tag in Enum.GetValues(typeof(SE_TAG))) {
			tags.seTagStrings.Add(tag.ToString());
			tags.seKeys.Add(tag);
			tags.seValues.Add("Sound/SE/" + tag);
			tags.seVolume.Add(1f);
		}
		obj.AddComponent<AudioManager>();
		return obj;
	}

	static GameObject Ranking()
	{
		GameObject obj = new GameObject("RankingManager");
		// The two services are children of the manager, so they go with it across loads. Build.Set
		// fills the manager's fields by these names, which must match the field names.
		LobiRanking lobi = global::Build.Obj("LobiRanking", obj, typeof(LobiRanking)).GetComponent<LobiRanking>();
		TRankRanking trank = global::Build.Obj("TRankRanking", obj, typeof(TRankRanking)).GetComponent<TRankRanking>();
		RankingManager manager = obj.AddComponent<RankingManager>();
		global::Build.Set(manager, "lobiRanking", lobi);
		global::Build.Set(manager, "trankRanking", trank);
		return obj;
	}

	// The ads: nend for the banner and icons, GameFeat for the cut-in and finish views.
	static GameObject Ads()
	{
		GameObject obj = new GameObject("ADsManager");
		GameObject nendViews = Scenes.Prefab("NendAdViews", () => global::Build.Obj("NendAdViews", null, typeof(NendAdIcon), typeof(NendAdBanner)));
		// NendAD and GameFeatAD are kept as separate roots. ShowADsManager only holds them through
		// its fields.
		NendAD nend = Keep(Obj("NendAD", typeof(NendAD))).GetComponent<NendAD>();
		global::Build.Set(nend, "nendADPrefab", nendViews);
		// Every slot gets its own pair of blank accounts, one per platform.
		foreach (string account in new[] { "debug_icon", "release_icon", "debug_banner", "release_banner" }) {
			NendAD.OS_Account ids = new NendAD.OS_Account();
			ids.android = new NendAD.Account();
			ids.iOS = new NendAD.Account();
			global::Build.Set(nend, account, ids);
		}
		global::Build.Set(nend, "icon_icon", new NendAd.Icon[] { new NendAd.Icon(), new NendAd.Icon(), new NendAd.Icon(), new NendAd.Icon() });
		global::Build.Set(nend, "icon_margin", new NendAd.Margin());
		global::Build.Set(nend, "banner_margin", new NendAd.Margin());
		GameFeatAD feat = Keep(Obj("GameFeatAD", typeof(GameFeatAD))).GetComponent<GameFeatAD>();
		ShowADsManager manager = obj.AddComponent<ShowADsManager>();
		global::Build.Set(manager, "bannerAD", nend);
		global::Build.Set(manager, "iconAD", nend);
		global::Build.Set(manager, "cutinAD", feat);
		global::Build.Set(manager, "finishAD", feat);
		return obj;
	}

	// The GUI root the pop-ups go under, with the GUI camera that the touch filters ask.
	static GameObject GuiRoot()
	{
		// These tag strings must match the guiRootTag given to the achievement pop-up and board
		// below.
		GameObject root = global::Build.Tagged(Obj("UI Root", typeof(UIRoot)), "GUIRoot");
		global::Build.Tagged(global::Build.Obj("Camera", root, typeof(Camera), typeof(UICamera)), "GUICamera");
		return root;
	}

	static GameObject Achievements()
	{
		GameObject obj = new GameObject("AchievementManager");
		GameObject pop = Scenes.Prefab("AchievementPop", AchievementPop);
		GameObject board = Scenes.Prefab("AchievementBoard", AchievementBoard);
		GameObject item = Scenes.Prefab("AchievementItem", AchievementItem);
		AchievementPopup popup = obj.AddComponent<AchievementPopup>();
		global::Build.Set(popup, "popPrefab", pop.GetComponent<AchievementPopUI>());
		global::Build.Set(popup, "guiRootTag", "GUIRoot");
		AchievementBoard boards = obj.AddComponent<AchievementBoard>();
		global::Build.Set(boards, "boardPrefab", board.GetComponent<AchievementBoardUI>());
		global::Build.Set(boards, "boardItemPrefab", item.GetComponent<AchievementBoardItem>());
		global::Build.Set(boards, "guiRootTag", "GUIRoot");
		obj.AddComponent<AchievementManager>();
		// One AchievementData component per ID on this one object, with the ID used as its title
		// too.
		foreach (string id in AchievementIDName.IDS) {
			AchievementData data = obj.AddComponent<AchievementData>();
			data.id = id;
			data.title = id;
		}
		obj.AddComponent<PiyogolfAchievementManager>();
		return obj;
	}

	static GameObject AchievementPop()
	{
		GameObject pop = global::Build.Obj("AchievementPop", null, typeof(UISprite), typeof(AudioSource), typeof(AchievementPopUI));
		global::Build.Set(pop.GetComponent<AchievementPopUI>(), "frameSprite", pop.GetComponent<UISprite>());
		global::Build.Set(pop.GetComponent<AchievementPopUI>(), "iconSprite", global::Build.Path(pop, "Icon", typeof(UISprite)).GetComponent<UISprite>());
		global::Build.Set(pop.GetComponent<AchievementPopUI>(), "titleLabel", global::Build.Path(pop, "Title", typeof(UILabel)).GetComponent<UILabel>());
		return pop;
	}

	// One line of the board: the icon, the title and the description.
	static GameObject AchievementItem()
	{
		GameObject item = global::Build.Obj("AchievementItem", null, typeof(AchievementBoardItem));
		global::Build.Set(item.GetComponent<AchievementBoardItem>(), "iconSprite", global::Build.Path(item, "Icon", typeof(UISprite)).GetComponent<UISprite>());
		global::Build.Set(item.GetComponent<AchievementBoardItem>(), "titleLabel", global::Build.Path(item, "Title", typeof(UILabel)).GetComponent<UILabel>());
		global::Build.Set(item.GetComponent<AchievementBoardItem>(), "descriptionLabel", global::Build.Path(item, "Description", typeof(UILabel)).GetComponent<UILabel>());
		return item;
	}

	// The board and its close button, which calls the board's hide.
	static GameObject AchievementBoard()
	{
		GameObject board = global::Build.Obj("AchievementBoard", null, typeof(AchievementBoardUI));
		GameObject close = global::Build.Path(board, "CloseButton", typeof(BoxCollider), typeof(Animator), typeof(NGUIButtonCallMeth));
		// The delegate names the method as a string, so renaming hide on AchievementBoardUI breaks
		// this button without a compile error.
		close.GetComponent<NGUIButtonCallMeth>().clickEvents.Add(new EventDelegate(board.GetComponent<AchievementBoardUI>(), "hide"));
		return board;
	}

	// The coin and heart views over every scene.
	static GameObject CommonGui(GameObject gui)
	{
		GameObject obj = new GameObject("CommonGUI");
		CommonGUI views = obj.AddComponent<CommonGUI>();
		views.coinView = global::Build.Path(obj, "CoinView");
		views.coinLabel = global::Build.Path(obj, "CoinView/CoinLabel", typeof(UILabel)).GetComponent<UILabel>();
		views.heartView = global::Build.Path(obj, "HeartView");
		views.heartLabel = global::Build.Path(obj, "HeartView/HeartLabel", typeof(UILabel)).GetComponent<UILabel>();
		global::Build.Path(obj, "HeartView/HeartTimer", typeof(UILabel), typeof(DispHeartTimer));
		global::Build.Path(obj, "HeartView/HeartPlus", typeof(BoxCollider), typeof(Animator), typeof(HeartPulsButton));
		return obj;
	}

	static GameObject LoginBonus(GameObject gui)
	{
		GameObject obj = new GameObject("LoginBonusManager");
		LoginBonusManager bonus = obj.AddComponent<LoginBonusManager>();
		bonus.bonusWindow = global::Build.Path(obj, "LoginBonusWindow");
		bonus.bonusLabel = global::Build.Path(obj, "LoginBonusWindow/BonusLabel", typeof(UILabel)).GetComponent<UILabel>();
		GameObject ok = global::Build.Path(obj, "LoginBonusWindow/OKButton", typeof(BoxCollider), typeof(Animator), typeof(NGUIButton));
		ok.GetComponent<NGUIButton>().sendEvent = 2500;
		bonus.bonusWindow.SetActive(false);
		return obj;
	}
}
