/*
 * Reports game progress to Google Play Games through a GooglePlayGame component that Start adds to
 * the same GameObject and keeps in gpg. Star totals, cleared stage numbers and item uses become
 * achievement posts, each guarded by its own in-memory flag so it is posted at most once per
 * instance, while star and score values go to leaderboards on every call. Opening a board needs a
 * login: if there is none, a login is started with a private callback that, on success, stores a
 * login flag through SaveManager and opens the board. On the next launch Start reads that flag and
 * logs in without waiting for a board request.
 */
using UnityEngine;

public class AndroidRankingArchievement : IRankingAchievement 
{
	/// <summary>
	/// Achievement IDs passed as they are to gpg.postAchievement; each has a get_ flag with the
	/// same suffix below.
	/// </summary>
	const string ACH_FIRST_STAR = "CgkIj9_4rbMJEAIQAw";		// 初 星獲得
	const string ACH_GETSTAR_15 = "CgkIj9_4rbMJEAIQCQ";
    const string ACH_GETSTAR_30 = "CgkIj9_4rbMJEAIQBA";		// 　　30個
    const string ACH_GETSTAR_60 = "CgkIj9_4rbMJEAIQBQ";		// 　　60個
    const string ACH_GETSTAR_90 = "CgkIj9_4rbMJEAIQBg";		// 　　90個
    const string ACH_GETSTAR_120 = "CgkIj9_4rbMJEAIQBw";	// 　　120個
    const string ACH_GETSTAR_150 = "CgkIj9_4rbMJEAIQCA";	// 　　150個
    const string ACH_GETSTAR_180 = "CgkIj9_4rbMJEAIQCg";	// 　　180個
    const string ACH_GETSTAR_210 = "CgkIj9_4rbMJEAIQCw";	// 　　210個
    const string ACH_GETSTAR_240 = "CgkIj9_4rbMJEAIQDA";	// 　　240個
	const string ACH_GET_ALL_STARS = "CgkIj9_4rbMJEAIQDQ";	// 　　ALL
	const string ACH_MAGNETITEM = "CgkIj9_4rbMJEAIQDg";		// 　　磁石
	const string ACH_POWERUPITEM = "CgkIj9_4rbMJEAIQDw";	// 　　Power up
	const string ACH_IGNOREITEM = "CgkIj9_4rbMJEAIQEA";		// 　　バリア
	const string ACH_HOLEINITEM = "CgkIj9_4rbMJEAIQEQ";		// 　　ホールイン
	const string ACH_ATOMICBOMBITEM = "CgkIj9_4rbMJEAIQEg";	// 　　爆弾
	const string ACH_ARRIVED_TO_THE_MOUNTAIN = "CgkIj9_4rbMJEAIQEw";		// 　　山 到着
	const string ACH_ARRIVED_TO_THE_SNOW_MOUNTAIN = "CgkIj9_4rbMJEAIQFA";	// 　　雪山 到着
	const string ACH_CLEARED_ALL_STAGE = "CgkIj9_4rbMJEAIQFQ";				// 　　全コース クリア
	
	/// <summary>
	/// Leaderboard IDs: total score from postTotalScore, then totalStarNum and compStartNum from
	/// postStarNum.
	/// </summary>
	const string LEAD_SCORERANKING = "CgkIj9_4rbMJEAIQAQ";
	const string LEAD_GETSTARTSRANKING = "CgkIj9_4rbMJEAIQAg";
	const string LEAD_STAR3CLEARRANKING = "CgkIj9_4rbMJEAIQFg";
	
	/// <summary>
	/// Each flag is set just before its achievement is posted and is never cleared or saved, so a
	/// new instance starts with all false and may post an achievement it already reached once more.
	/// </summary>
	bool get_ACH_FIRST_STAR;
	bool get_ACH_GETSTAR_15;
	bool get_ACH_GETSTAR_30;
	bool get_ACH_GETSTAR_60;
	bool get_ACH_GETSTAR_90;
	bool get_ACH_GETSTAR_120;
	bool get_ACH_GETSTAR_150;
	bool get_ACH_GETSTAR_180;
	bool get_ACH_GETSTAR_210;
	bool get_ACH_GETSTAR_240;
	bool get_ACH_GET_ALL_STARS;
	bool get_ACH_MAGNETITEM;
	bool get_ACH_POWERUPITEM;
	bool get_ACH_IGNOREITEM;
	bool get_ACH_HOLEINITEM;
	bool get_ACH_ATOMICBOMBITEM;
	
	bool get_ACH_CLEARED_ALL_STAGE;
	bool get_ACH_ARRIVED_TO_THE_MOUNTAIN;
	bool get_ACH_ARRIVED_TO_THE_SNOW_MOUNTAIN;

	/// <summary>
	/// Null until Start runs, and every other member uses it without a check.
	/// </summary>
	GooglePlayGame gpg;

	public override bool isLogined()
	{
		return gpg.isLogined;
	}

	/// <summary>
	/// To send the total ranking score to reporting
	/// </summary>
	public override void postTotalScore(int totalScore)
	{
		gpg.postScore(LEAD_SCORERANKING, totalScore);
	}
	
	/// <summary>
	/// Thresholds are tested one by one, not as else-if, so one call can post several achievements:
	/// a first call with 35 posts the 1, 15 and 30 star ones, and a later call with 65 posts only
	/// the 60 one.
	/// </summary>
	public override void postStarNum(int totalStarNum, int compStartNum)
	{
		if (!get_ACH_FIRST_STAR && totalStarNum >= 1)
		{
			get_ACH_FIRST_STAR = true;
			gpg.postAchievement(ACH_FIRST_STAR);
	    }
	
		if (!get_ACH_GETSTAR_15 && totalStarNum >= 15)
		{
			get_ACH_GETSTAR_15 = true;
			gpg.postAchievement(ACH_GETSTAR_15);
		}
		
		if (!get_ACH_GETSTAR_30 && totalStarNum >= 30)
		{	
			get_ACH_GETSTAR_30 = true;	
			gpg.postAchievement(ACH_GETSTAR_30);
	    }
			
		if (!get_ACH_GETSTAR_60 && totalStarNum >= 60)
		{
			get_ACH_GETSTAR_60 = true;
			gpg.postAchievement(ACH_GETSTAR_60);
	    }
			
		if (!get_ACH_GETSTAR_90 && totalStarNum >= 90)
		{
			get_ACH_GETSTAR_90 = true;
			gpg.postAchievement(ACH_GETSTAR_90);
	    }
		
		if (!get_ACH_GETSTAR_120 && totalStarNum >= 120)
		{
			get_ACH_GETSTAR_120 = true;
			gpg.postAchievement(ACH_GETSTAR_120);
	    }
		
		if (!get_ACH_GETSTAR_150 && totalStarNum >= 150)
		{
			get_ACH_GETSTAR_150 = true;
			gpg.postAchievement(ACH_GETSTAR_150);
	    }
		
		if (!get_ACH_GETSTAR_180 && totalStarNum >= 180)
		{
			get_ACH_GETSTAR_180 = true;
			gpg.postAchievement(ACH_GETSTAR_180);
	    }
		
		if (!get_ACH_GETSTAR_210 && totalStarNum >=210)
		{
			get_ACH_GETSTAR_210 = true;
			gpg.postAchievement(ACH_GETSTAR_210);
	    }
		
		if (!get_ACH_GETSTAR_240 && totalStarNum >= 240)
		{
			get_ACH_GETSTAR_240 = true;
			gpg.postAchievement(ACH_GETSTAR_240);
	    }
		
		// This last threshold is the fixed count 270, not a value passed in.
		if (!get_ACH_GET_ALL_STARS && totalStarNum >= 270)
		{
			get_ACH_GET_ALL_STARS = true;
			gpg.postAchievement(ACH_GET_ALL_STARS);
	    }
		
		// Both leaderboards get a post on every call, even when no achievement changed.
		gpg.postScore(LEAD_GETSTARTSRANKING, totalStarNum);
		gpg.postScore(LEAD_STAR3CLEARRANKING, compStartNum);
	}
	
	/// <summary>
	/// Same independent-threshold pattern at 40, 70 and 90: stageNum 75 on a first call posts two
	/// achievements, and a later stageNum 90 adds the third.
	/// </summary>
	public override void postStageClear(int stageNum)
	{
		if (!get_ACH_ARRIVED_TO_THE_MOUNTAIN && stageNum >= 40)
		{
			get_ACH_ARRIVED_TO_THE_MOUNTAIN = true;
			gpg.postAchievement(ACH_ARRIVED_TO_THE_MOUNTAIN);
	    }
		
		if (!get_ACH_ARRIVED_TO_THE_SNOW_MOUNTAIN && stageNum >= 70)
		{
			get_ACH_ARRIVED_TO_THE_SNOW_MOUNTAIN = true;
			gpg.postAchievement(ACH_ARRIVED_TO_THE_SNOW_MOUNTAIN);
	    }
		
		if (!get_ACH_CLEARED_ALL_STAGE && stageNum >= 90)
		{
			get_ACH_CLEARED_ALL_STAGE = true;
		    gpg.postAchievement(ACH_CLEARED_ALL_STAGE);
	    }
	}
	
	/// <summary>
	/// Only the first use of each of the five listed items posts its achievement; repeat uses and
	/// any other item value do nothing.
	/// </summary>
	public override void postItemUsed(SPECIAL_ITEMS item)
	{
		if (!get_ACH_MAGNETITEM && item == SPECIAL_ITEMS.MAGNET_ITEM)
		{
			get_ACH_MAGNETITEM = true;
			gpg.postAchievement(ACH_MAGNETITEM);
	    }
		
		if (!get_ACH_POWERUPITEM && item == SPECIAL_ITEMS.POWERUP_ITEM)
		{
			get_ACH_POWERUPITEM = true;
			gpg.postAchievement(ACH_POWERUPITEM);
	    }
		
		if (!get_ACH_IGNOREITEM && item == SPECIAL_ITEMS.IGNORE_ITEM)
		{
			get_ACH_IGNOREITEM = true;
			gpg.postAchievement(ACH_IGNOREITEM);
	    }
		
		if (!get_ACH_HOLEINITEM && item == SPECIAL_ITEMS.HOLEIN_ITEM)
		{
			get_ACH_HOLEINITEM = true;
			gpg.postAchievement(ACH_HOLEINITEM);
	    }
		
		if (!get_ACH_ATOMICBOMBITEM && item == SPECIAL_ITEMS.ATOMICBOMB_ITEM)
		{
		    get_ACH_ATOMICBOMBITEM = true;
		    gpg.postAchievement(ACH_ATOMICBOMBITEM);
	    }
	}

	/// <summary>
	/// Open ranking of total scores
	/// </summary>
	public override void viewRankingBoard()
	{
		// Check if ranking can be opened or not 
		if (gpg.isLogined)
		{
			gpg.viewScoreBoard(LEAD_SCORERANKING);
		}
		else
		{
			// The board opens from the callback only if login succeeds; on failure nothing is
			// shown and the saved flag is left as it was.
			gpg.logIn(_viewRankingBoard);
		}
	}

	/// <summary>
	/// Same order as _viewAchievementBoard: store the flag first, then open the UI, so a successful
	/// login from either board turns on auto-login in Start.
	/// </summary>
	private void _viewRankingBoard(bool loginSuccessd)
	{
		if (loginSuccessd)
		{
			// Save login service for next application run
			Singleton<SaveManager>.Instance.saveLoginRanking(true);
			gpg.viewScoreBoard(LEAD_SCORERANKING);
		}
	}
	
	public override void viewAchievementBoard()
	{
		// Check if the achievement board can be open or not
		if (gpg.isLogined)
		{
			gpg.viewAchievementBoard();
		}
		else
		{
			gpg.logIn(_viewAchievementBoard);
		}
	}
	
	private void _viewAchievementBoard(bool loginSuccessd)
	{
		if (loginSuccessd)
		{
			// Save login service for next application run
			Singleton<SaveManager>.Instance.saveLoginRanking(true);
			gpg.viewAchievementBoard();
		}
	}

	void Start()
	{
		if (gpg == null)
		{
			// Register Google Play Service
			gpg = gameObject.AddComponent<GooglePlayGame>();
			
			// The automatic login's callback ignores the result, so a failed attempt shows nothing
			// and the saved flag stays true.
			bool savedState = Singleton<SaveManager>.Instance.loadLoginRanking();
			if (savedState)
			{
				// If save login service in last operation, log in automatically.(No login screen to display)
				gpg.logIn((bool successed) => {});
			}
		}
	}
	
	/// <summary>
	/// Calls logOut on every quit; login on the next launch comes from the saved flag read in
	/// Start.
	/// </summary>
	void OnApplicationQuit()
	{
		gpg.logOut();
	}
}
