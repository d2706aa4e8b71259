/// <summary>
/// Global event IDs (FSMIDtoName) that StageManager sends and hears. They are int constants so
/// they serve as case labels and are sent without a cast.
/// </summary>
public class BaseEventEnum
{
	public const int SM_STAGE_START     = 700;	// STAGE_SCENE/BEGIN
	public const int SM_STAGE_CLEAR     = 701;	// STAGE_SCENE/CLEAR
	public const int SM_STAGE_FAIL      = 702;	// STAGE_SCENE/FAILED
	public const int STAGE_PAUSE_START  = 703;	// STAGE_SCENE/PAUSE_BUTTON
	public const int SM_USE_ITEM        = 704;	// STAGE_SCENE/USE_ITEM_BUTTON, arg is SPECIAL_ITEMS
	public const int ITEM_BUTTON_TOUCH  = 705;	// STAGE_SCENE/SPECIAL_ITEM_BUTTON
	public const int SM_CLICK_SHOP_BTN  = 706;	// STAGE_SCENE/SHOP_BUTTON
	public const int SM_PAUSE_END       = 801;	// PAUSE_WINDOW/END
	public const int SM_ADDBALL_NO      = 1101;	// ADDHIYOKO_WINDOW/END: the add-ball window closed
	public const int SM_ADDBALL_INFO    = 1205;	// CONFIRMHIYOKO_WINDOW/HIYOKO_ADD, arg is BALL_TYPE
	public const int SM_ITEMSHOP_CLOSE  = 1401;	// ITEMSHOP_WINDOW/END
}
