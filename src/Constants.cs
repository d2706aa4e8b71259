//*************************************
//All classes Constants are put in here
//**************************************

internal static class Constants
{
	/// <summary>
	/// The get-only properties below return a literal on each read, so callers cannot reassign
	/// them, unlike the two public fields at the end of Setting.
	/// </summary>
	public static float CURRENT_VERSION
	{
		get
		{
			return 1.22f;
		}
	}
	
	public static string GooglePlayURL
	{
		get
		{
			return "https://play.google.com/store/apps/details?id=com.example.GolfGame_Android";
		}
	}
	public static string AppleStoreURL
	{
		get
		{
			return "https://itunes.apple.com/app/id000000000";
		}
	}
	/// <summary>
	/// Being const, these strings are copied into each call site at compile time, so any assembly
	/// that references them must be rebuilt after a value here changes.
	/// </summary>
	public class SceneFiles
	{
		public const string LOGO_SCENE_NAME		      = "LogoScene";
	    public const string TITLE_SCENE_NAME		  = "TitleScene" ;
		public const string TITLE_GOTO_STAGESELECT    = "Title_Goto_StageSelect";
        public const string STAGESELECT_SCENE_NAME	  = "StageSelectScene";
        public const string STARTSTAGE_WINDOW_NAME	  = "StartStageWindow";
        public const string ADDHEART_WINDOW_NAME      = "AddHeartWindow";
        public const string STAGE_SCENE_NAME		  = "StageScene";
        public const string STAGE_CLEAR_WINDOW_NAME   = "StageClearWindow";
        public const string STAGE_FAILED_WINDOW_NAME  = "StageFailedWindow";
        public const string ADDBALL_WINDOW_NAME       = "AddBallWindow";
        public const string ADDBALL_CONFIRM_WINDOW_NAME = "AddBallConfirmWindow";
        public const string OPTION1_WINDOW_NAME       = "Option1Window";
        public const string OPTION2_WINDOW_NAME       = "Option2Window";

        public const string PAUSE_WINDOW_NAME         = "PauseWindow";
        public const string ITEMSHOP_WINDOW_NAME      = "ItemShopWindow";
        public const string BUYITEM_CONFIRM_WINDOW_NAME = "BuyItemConfirmWindow";
        public const string COINSHOP_WINDOW_NAME      = "CoinShopWindow";
        public const string ERROR_WINDOW_NAME         = "ErrorWindow";
        public const string TIPS_WINDOW_NAME          = "TipsWindow";
        public const string TIPSList_WINDOW_NAME      = "TipsListWindow";
		
	}
	
	public class Setting
	{
		public static int BALL_MAX
		{
			get
			{
				return 8;
			}
		}
		public static int HEART_MAX
		{
			get
			{
				return 5;
			}
		}
        public static int HEART_TIME
        {
            get
            {
                return 1200;
            }
        }
		/// <summary>
		/// COIN_MAX, ITEM_MAX and SCORE_MAX are each the largest number with four, three and six
		/// decimal digits respectively: 9999, 999 and 999999.
		/// </summary>
		public static int COIN_MAX
		{
			get
			{
				return 9999;
			}
		}
		public static int ITEM_MAX
		{
			get
			{
				return 999;
			}
		}
		public static int SCORE_MAX
		{
			get
			{
				return 999999;
			}
		}

        public static float TIME_MAX
        {
            get
            {
                // 999.99f has two decimal places, but as a float it is stored as the nearest
                // binary value rather than exactly 999.99.
                return 999.99f;
            }
        }


        /// <summary>
        /// These are plain public static fields rather than get-only properties, so any code can
        /// change them at runtime and every later reader sees the new value.
        /// </summary>
        public static int TITLE_ADS_TIME_INTERVAL = 240;
		public static int STAGESELECT_ADS_SHOW_RAITO = 35;
	}

}
