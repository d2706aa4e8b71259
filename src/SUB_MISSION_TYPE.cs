/// <summary>
/// ミッションタイプ
/// </summary>
public enum SUB_MISSION_TYPE
{
	/// <summary>
	/// NONE is zero and the remaining members take the implicit values 1 through 9.
	/// </summary>
	NONE = 0,
	SCORE_LIMIT,
    GET_STAR,
    TIME_LIMIT,
	DESTROY_ENEMY,
    UNDER_STROKE,
    NO_OB,
    NO_SAND,
    NO_WATER,
    NO_BREAK_BLOCK,
}
