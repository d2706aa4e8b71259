/// <summary>
/// ミッションタイプ
/// </summary>
public enum MISSION_TYPE
{
	NONE = 0,
	/// <summary>
	/// Values are implicit; SCORE_LIMIT is 2 here but 1 in SUB_MISSION_TYPE.
	/// </summary>
	GOLF,
	SCORE_LIMIT,
	DESTROY_ENEMY,
	ITEM_COLLECTOR,
	THROUGH_ORDER,
}
