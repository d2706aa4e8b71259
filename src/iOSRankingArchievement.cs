/*
 * Reports game progress to Game Center through an iOSGameCenter component that Start adds to the
 * same GameObject, and opens its leaderboard and achievement screens. Each post method checks a
 * count or an item against fixed thresholds and sends an achievement only the first time this
 * instance sees it pass, using one bool field per achievement as the guard. Leaderboard scores are
 * sent on every call. The view methods log in first when needed and, on success, record the login
 * in SaveManager, which Start reads on the next launch to log in again without showing a board.
 */
using System;
using UnityEngine;

public class iOSRankingArchievement : IRankingAchievement {
  #region
  // SUCSESS achievements
  private const string ACH_FIRST_STAR            = "com.brarolor.PiyoGolf.iOS.GetFirstStar";
  private const string ACH_GETSTAR_15            = "com.brarolor.PiyoGolf.iOS.GetStars15";
  private const string ACH_GETSTAR_30            = "com.brarolor.PiyoGolf.iOS.GetStars30";
  private const string ACH_GETSTAR_60            = "com.brarolor.PiyoGolf.iOS.GetStars60";
  private const string ACH_GETSTAR_90            = "com.brarolor.PiyoGolf.iOS.GetStars90";
  private const string ACH_GETSTAR_120           = "com.brarolor.PiyoGolf.iOS.GetStars120";
  private const string ACH_GETSTAR_150           = "com.brarolor.PiyoGolf.iOS.GetStars150";
  private const string ACH_GETSTAR_180           = "com.brarolor.PiyoGolf.iOS.GetStars180";
  private const string ACH_GETSTAR_210           = "com.brarolor.PiyoGolf.iOS.GetStars210";
  private const string ACH_GETSTAR_240           = "com.brarolor.PiyoGolf.iOS.GetStars240";
  private const string ACH_GET_ALL_STARS         = "com.brarolor.PiyoGolf.iOS.GetAllStars";
  
  // USED SPECIAL ITEMS
  private const string ACH_MAGNETITEM            = "com.brarolor.PiyoGolf.iOS.UsedMagnet";
  private const string ACH_POWERUPITEM           = "com.brarolor.PiyoGolf.iOS.UsedPowerUp";
  private const string ACH_IGNOREITEM            = "com.brarolor.PiyoGolf.iOS.UsedIgnore";
  private const string ACH_HOLEINITEM            = "com.brarolor.PiyoGolf.iOS.UsedHoleIn";
  private const string ACH_ATOMICBOMBITEM        = "com.brarolor.PiyoGolf.iOS.UsedAtomicBomb";

  // STAGE CLEARED
  private const string ACH_ARRIVED_TO_THE_MOUNTAIN     = "com.brarolor.PiyoGolf.iOS.ArrivedMountain";
  private const string ACH_ARRIVED_TO_THE_SNOW_MOUNTAIN= "com.brarolor.PiyoGolf.iOS.ArrivedSnowMountain";
  private const string ACH_CLEARED_ALL_STAGE           = "com.brarolor.PiyoGolf.iOS.AllStagesClear";
  
  //LEADERBOARD SecionID
  private const string LEAD_SCORERANKING       = "com.brarolor.PiyoGolf.iOS.ScoreRanking";
  private const string LEAD_GETSTARTSRANKING   = "com.brarolor.PiyoGolf.iOS.StarRanking";
  private const string LEAD_STAR3CLEARRANKING  = "com.brarolor.PiyoGolf.iOS.CompStarsRanking";
  #endregion
  // 状況取得
  private bool get_ACH_FIRST_STAR = false;
  private bool get_ACH_GETSTAR_15 = false;
  private bool get_ACH_GETSTAR_30 = false;
  private bool get_ACH_GETSTAR_60 = false;
  private bool get_ACH_GETSTAR_90 = false;
  private bool get_ACH_GETSTAR_120 = false;
  private bool get_ACH_GETSTAR_150 = false;
  private bool get_ACH_GETSTAR_180 = false;
  private bool get_ACH_GETSTAR_210 = false;
  private bool get_ACH_GETSTAR_240 = false;
  private bool get_ACH_GET_ALL_STARS = false;

  private bool get_ACH_MAGNETITEM = false;
  private bool get_ACH_POWERUPITEM = false;
  private bool get_ACH_IGNOREITEM = false;
  private bool get_ACH_HOLEINITEM = false;
  private bool get_ACH_ATOMICBOMBITEM = false;
  private bool get_ACH_CLEARED_ALL_STAGE = false;
  private bool get_ACH_ARRIVED_TO_THE_MOUNTAIN = false;
  private bool get_ACH_ARRIVED_TO_THE_SNOW_MOUNTAIN = false;

  /// <summary>
  /// Created only in Start. Every post and view method dereferences it without a null check, so
  /// Start must run before any of them is called.
  /// </summary>
  private iOSGameCenter gmc;

  static System.Action<bool> fl;
  /// <summary>
  /// ログイン確認
  /// </summary>
  /// <returns>ログイン中か</returns>
  public override bool isLogined() {
    // Always reports logged in, whatever the state of gmc, so callers that check this never
    // trigger a login through it.
    return true;
  }

  /// <summary>
  /// 総スコアをポストする
  /// </summary>
  /// <param name="totalScore">総スコア</param>
  public override void postTotalScore(int totalScore)
  {
    // No threshold or guard applies here: the score goes to the score leaderboard on every call.
    this.gmc.postScore(LEAD_SCORERANKING, totalScore);
  }

  /// <summary>
  /// 総星獲得数をポストする
  /// </summary>
  /// <param name="totalStarNum">総星獲得数</param>
  public override void postStarNum(int totalStarNum, int compStartNum)
  {
    // Each threshold is tested on its own rather than in an else chain, so one call can unlock
    // several. For example, going from 0 to 100 stars in one call posts the 1, 15, 30, 60 and 90
    // achievements, and the 120 one waits for a later call.
    if (!this.get_ACH_FIRST_STAR && totalStarNum >= 1) {
      this.get_ACH_FIRST_STAR = true;
      this.gmc.postAchievement(ACH_FIRST_STAR);
    }
    if (!this.get_ACH_GETSTAR_15 && totalStarNum >= 15) {
      this.get_ACH_GETSTAR_15 = true;
      this.gmc.postAchievement(ACH_GETSTAR_15);
    }
    if (!this.get_ACH_GETSTAR_30 && totalStarNum >= 30) {
      this.get_ACH_GETSTAR_30 = true;
      this.gmc.postAchievement(ACH_GETSTAR_30);
    }
    if (!this.get_ACH_GETSTAR_60 && totalStarNum >= 60) {
      this.get_ACH_GETSTAR_60 = true;
      this.gmc.postAchievement(ACH_GETSTAR_60);
    }
    if (!this.get_ACH_GETSTAR_90 && totalStarNum >= 90) {
      this.get_ACH_GETSTAR_90 = true;
      this.gmc.postAchievement(ACH_GETSTAR_90);
    }
    if (!this.get_ACH_GETSTAR_120 && totalStarNum >= 120) {
      this.get_ACH_GETSTAR_120 = true;
      this.gmc.postAchievement(ACH_GETSTAR_120);
    }
    if (!this.get_ACH_GETSTAR_150 && totalStarNum >= 150) {
      this.get_ACH_GETSTAR_150 = true;
      this.gmc.postAchievement(ACH_GETSTAR_150);
    }
    if (!this.get_ACH_GETSTAR_180 && totalStarNum >= 180) {
      this.get_ACH_GETSTAR_180 = true;
      this.gmc.postAchievement(ACH_GETSTAR_180);
    }
    if (!this.get_ACH_GETSTAR_210 && totalStarNum >= 210) {
      this.get_ACH_GETSTAR_210 = true;
      this.gmc.postAchievement(ACH_GETSTAR_210);
    }
    if (!this.get_ACH_GETSTAR_240 && totalStarNum >= 240) {
      this.get_ACH_GETSTAR_240 = true;
      this.gmc.postAchievement(ACH_GETSTAR_240);
    }
    // 270 is the top threshold for the all-stars achievement.
    if (!this.get_ACH_GET_ALL_STARS && totalStarNum >= 270) {
      this.get_ACH_GET_ALL_STARS = true;
      this.gmc.postAchievement(ACH_GET_ALL_STARS);
    }
    // Both star leaderboards are posted on every call, even when no achievement is unlocked.
    this.gmc.postScore(LEAD_GETSTARTSRANKING, totalStarNum);
    this.gmc.postScore(LEAD_STAR3CLEARRANKING, compStartNum);
  }

  /// <summary>
  /// ステージのクリア数をポストする
  /// </summary>
  /// <param name="stageNum">クリアしたステージ数</param>
  public override void postStageClear(int stageNum)
  {
    // Same independent checks as the star thresholds. For example, stageNum 75 posts the 40 and 70
    // achievements but not the 90 one.
    if (!this.get_ACH_ARRIVED_TO_THE_MOUNTAIN && stageNum >= 40) {
      this.get_ACH_ARRIVED_TO_THE_MOUNTAIN = true;
      this.gmc.postAchievement(ACH_ARRIVED_TO_THE_MOUNTAIN);
    }
    if (!this.get_ACH_ARRIVED_TO_THE_SNOW_MOUNTAIN && stageNum >= 70) {
      this.get_ACH_ARRIVED_TO_THE_SNOW_MOUNTAIN = true;
      this.gmc.postAchievement(ACH_ARRIVED_TO_THE_SNOW_MOUNTAIN);
    }
    if (!this.get_ACH_CLEARED_ALL_STAGE && stageNum >= 90) {
      this.get_ACH_CLEARED_ALL_STAGE = true;
      this.gmc.postAchievement(ACH_CLEARED_ALL_STAGE);
    }

  }

  /// <summary>
  /// 使ったアイテムをポストする
  /// </summary>
  /// <param name="item">使ったアイテム</param>
  public override void postItemUsed(SPECIAL_ITEMS item)
  {
    // An item matches at most one branch. A value other than these five items posts nothing, and a
    // repeat use of the same item is skipped by its flag.
    if (!this.get_ACH_MAGNETITEM && item == SPECIAL_ITEMS.MAGNET_ITEM) {
      this.get_ACH_MAGNETITEM = true;
      this.gmc.postAchievement(ACH_MAGNETITEM);
    }
    if (!this.get_ACH_POWERUPITEM && item == SPECIAL_ITEMS.POWERUP_ITEM) {
      this.get_ACH_POWERUPITEM = true;
      this.gmc.postAchievement(ACH_POWERUPITEM);
    }
    if (!this.get_ACH_IGNOREITEM && item == SPECIAL_ITEMS.IGNORE_ITEM) {
      this.get_ACH_IGNOREITEM = true;
      this.gmc.postAchievement(ACH_IGNOREITEM);
    }
    if (!this.get_ACH_HOLEINITEM && item == SPECIAL_ITEMS.HOLEIN_ITEM) {
      this.get_ACH_HOLEINITEM = true;
      this.gmc.postAchievement(ACH_HOLEINITEM);
    }
    if (!this.get_ACH_ATOMICBOMBITEM && item == SPECIAL_ITEMS.ATOMICBOMB_ITEM) {
      this.get_ACH_ATOMICBOMBITEM = true;
      this.gmc.postAchievement(ACH_ATOMICBOMBITEM);
    }
  }

  /// <summary>
  /// ランキングボードを表示する
  /// </summary>
  public override void viewRankingBoard() {
    // ログイン中でなければまずログインする
    if (this.gmc.isLogined == false) {
      // The board opens only from the callback, after logIn reports its result. A failed login
      // shows nothing.
      this.gmc.logIn(this._viewRankingBoard);
    }
    else {
      this.gmc.viewScoreBoard(LEAD_SCORERANKING);
    }
  }
  private void _viewRankingBoard(bool loginSuccessd) {
    if (loginSuccessd) {
      // Saves the successful login so the next Start logs in automatically.
      Singleton<SaveManager>.Instance.saveLoginRanking(true);
      this.gmc.viewScoreBoard(LEAD_SCORERANKING);
    }
  }

  /// <summary>
  /// 実績ボードを表示する
  /// </summary>
  public override void viewAchievementBoard() {
    // ログイン中でなければまずログインする
    if (this.gmc.isLogined == false) {
      // Mirrors viewRankingBoard, but opens the achievement board.
      this.gmc.logIn(this._viewAchievementBoard);
    }
    else {
      this.gmc.viewAchievementBoard();
    }
  }
  private void _viewAchievementBoard(bool loginSuccessd) {
    if (loginSuccessd) {
      // Same persistence as _viewRankingBoard, so logging in from either board enables auto-login.
      Singleton<SaveManager>.Instance.saveLoginRanking(true);
      this.gmc.viewAchievementBoard();
    }
  }

  //--------------------------------------------------------
  // Unityステート系のメソッド
  //--------------------------------------------------------
  void Start() {
    if (this.gmc == null) {
      // The component is added to this object. Calls from the post methods go through it from here
      // on.
      this.gmc = this.gameObject.AddComponent<iOSGameCenter>();

      bool isLogin = Singleton<SaveManager>.Instance.loadLoginRanking();
      if (isLogin) {
        // The login result is ignored here and the saved flag is left as it is. If this login
        // fails, later post calls still go to gmc.
        this.gmc.logIn(delegate(bool successed) {
        });
      }
    }
  }

  void OnApplicationQuit()
  {
    // Logs out of Game Center when the app quits. This also relies on Start having created gmc.
    this.gmc.logOut();
  }
}
