/*
 * Holds shared constants read by the rest of the game: ScoreDefined gives point values for scoring
 * events, and TagName gives tag strings both as named constants and as the TAGS array. No logic
 * runs here, and the two classes do not refer to each other.
 */
using UnityEngine;

/// <summary>
/// Point values for each scoring event; penalties are negative, so adding OB or WaterHazerd to a
/// total lowers it by 3000. The fields are static but neither const nor readonly, so any code can
/// overwrite them at run time and every later reader sees the new value.
/// </summary>
public class ScoreDefined
{
    /// <summary>
    /// Largest single award here; SubMissionClear and BallBonus follow at 15000 and 10000.
    /// </summary>
    public static  int StageClear = 40000;
    
	public static int SubMissionClear = 15000;//その他ミッションクリアー時
    
	public static int BallBonus = 10000; 
    
	public static int MoveBonus = 1;		//何ターンが有利
    
    public static int DestroyEnemy = 3500;	//エネミー破壊にて

    /// <summary>
    /// Counted per box, so breaking three boxes is worth 3 × 400 = 1200; MetalBoxBreak and
    /// IceBoxBreak carry 800 and 550.
    /// </summary>
    public static int BoxBreak = 400;		//1個に対して

    public static int MetalBoxBreak = 800;
    
	public static int IceBoxBreak = 550;

    public static int GetItem = 300;

	public static int GetStar = 5000;

	public static int ThroughOder = 2500;	//星の間を突き抜けた時

    /// <summary>
    /// A deduction rather than an award; WaterHazerd below carries the same -3000.
    /// </summary>
    public static int OB = -3000;
    
	public static int WaterHazerd = -3000;
    
}
/// <summary>
/// Tag strings matched against GameObject tags. Each value is const, so it is copied into the code
/// that uses it, and changing one means rebuilding those callers too. Each string must match a tag
/// defined in the Unity project for tag lookups to succeed.
/// </summary>
public class TagName {
	/// <summary>
	/// These first seven are Unity's built-in tags; the rest are project tags.
	/// </summary>
	public const string Untagged    = "Untagged";
	public const string Respawn	    = "Respawn";
	public const string Finish	    = "Finish";
	public const string EditorOnly  = "EditorOnly";
	public const string MainCamera  = "MainCamera";
	public const string Player	    = "Player";
	public const string GameController = "GameController";
	
	public const string Ground	        = "Ground";
	public const string BackGround	    = "BackGround";
	public const string Water	        = "Water";
	public const string Sand	        = "Sand";
	public const string Green	        = "Green";
	
	public const string Hole	        = "Hole";
	public const string Flag	        = "Flag";
	public const string Tea	        	= "Tea";
	
	public const string Enemy	        = "Enemy";
	public const string ScoreUpItem     = "ScoreUpItem";
	public const string Block	        = "Block";
	public const string TargetItem      = "TargetItem";
	public const string Ice	    		= "Ice";
	
	public const string RainbowGate     = "RainbowGate";
	
	public const string Level	        = "Level";
	
	public const string StageManager    = "StageManager";
	public const string FSMConnection   = "FSMConnection";
	public const string LogoManager    = "LogoManager";
	public const string TitleManager    = "TitleManager";

	public const string StageSelectManager     = "StageSelectManager";

	public const string GameStateManager     = "GameStateManager";

	public const string CoinShopWindowManager     = "CoinShopWindowManager";
	public const string ItemShopWindowManager     = "ItemShopWindowManager";
	public const string AudioManager     = "AudioManager";
	public const string Option1WindowManager     = "Option1WindowManager";
	public const string ConfirmBuyItemWindowManager    = "ConfirmBuyItemWindowManager";
	public const string PauseWindowManager    = "PauseWindowManager";
	
	public const string GroundRoot    = "GroundRoot";

	public const string AddHeartWindowManager    = "AddHeartWindowManager";	
	public const string StageClearWindowManager    = "StageClearWindowManager";	
	public const string StageFailedWindowManager    = "StageFailedWindowManager";	
	public const string StartStageWindowManager    = "StartStageWindowManager";	
	public const string SaveManager    = "SaveManager";	
	public const string ShoppingManager    = "ShoppingManager";	
	public const string Option2WindowManager    = "Option2WindowManager";	
	public const string HeartManager    = "HeartManager";	
	public const string GUICamera    = "GUICamera";	
	public const string AddBallWindowManager 	= "AddBallWindowManager";	
	public const string ConfirmAddBallWindowManager 	= "ConfirmAddBallWindowManager";	
	public const string ErrorWindowManager 	= "ErrorWindowManager";	
	public const string TipsWindowManager 	= "TipsWindowManager";	
	
	public const string CoinManager = "CoinManager";
	public const string LevelManager = "LevelManager";

	public const string TitleGotoStageSelectManager    = "TitleGotoStageSelectManager";

    public const string FxTemporaire    = "FxTemporaire";
    public const string Gimmick    = "Gimmick";

	public const string NGUIRoot = "NGUIRoot";
	public const string NGUIUnenableTouch = "NGUIUnenableTouch";
	public const string NGUICommonRoot = "NGUICommonRoot";

    /// <summary>
    /// Lists every tag constant above in the same order, 56 entries, but as separate literals
    /// rather than references to the constants. Adding, renaming or removing a tag above therefore
    /// needs the same edit here, or the two lists drift apart. The field is readonly, which fixes
    /// the array reference but not its elements.
    /// </summary>
    public static readonly string[] TAGS = { "Untagged",
                                             "Respawn",
                                             "Finish",
                                             "EditorOnly",
                                             "MainCamera",
                                             "Player",
                                             "GameController",

                                             "Ground",
                                             "BackGround",
                                             "Water",
                                             "Sand",
                                             "Green",

                                             "Hole",
                                             "Flag",
                                             "Tea",
                                             "Enemy",

                                             "ScoreUpItem",
                                             "Block",
                                             "TargetItem",

                                             "Ice",
                                             "RainbowGate",

                                             "Level",

	"StageManager",
	"FSMConnection",
	"LogoManager",
	"TitleManager",

	"StageSelectManager",
	"GameStateManager",
	"CoinShopWindowManager",
	"ItemShopWindowManager",
	
	"AudioManager",
	"Option1WindowManager",
	"ConfirmBuyItemWindowManager",
	"PauseWindowManager",
	
	"GroundRoot",
	"AddHeartWindowManager",
	"StageClearWindowManager",
	"StageFailedWindowManager",
	"StartStageWindowManager",
	
	"SaveManager",
	"ShoppingManager",
	"Option2WindowManager",
	"HeartManager",
	
	"GUICamera",
	"AddBallWindowManager",
	"ConfirmAddBallWindowManager",
	"ErrorWindowManager",
    "TipsWindowManager",

	"CoinManager",
	"LevelManager",
	
	"TitleGotoStageSelectManager",
	
	"FxTemporaire",
	"Gimmick",

	"NGUIRoot",	
	"NGUIUnenableTouch",
	"NGUICommonRoot",
                                           };
}
