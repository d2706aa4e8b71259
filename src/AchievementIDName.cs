/// <summary>
/// Holds the achievement identifiers as string constants whose values are exactly their own names.
/// They fall into three groups: star-count milestones, item-use achievements and stage-progress
/// achievements.
/// </summary>
public class AchievementIDName
{
    public const string ACH_FIRST_STAR				= "ACH_FIRST_STAR";
    public const string ACH_GETSTAR_15				= "ACH_GETSTAR_15";
    public const string ACH_GETSTAR_30				= "ACH_GETSTAR_30";
    public const string ACH_GETSTAR_60				= "ACH_GETSTAR_60";
    public const string ACH_GETSTAR_90				= "ACH_GETSTAR_90";
    public const string ACH_GETSTAR_120				= "ACH_GETSTAR_120";
    public const string ACH_GETSTAR_150				= "ACH_GETSTAR_150";
    public const string ACH_GETSTAR_180				= "ACH_GETSTAR_180";
    public const string ACH_GETSTAR_210				= "ACH_GETSTAR_210";
    public const string ACH_GETSTAR_240				= "ACH_GETSTAR_240";
    public const string ACH_GET_ALL_STARS			= "ACH_GET_ALL_STARS";
	
    public const string ACH_MAGNETITEM				= "ACH_MAGNETITEM";
    public const string ACH_POWERUPITEM				= "ACH_POWERUPITEM";
    public const string ACH_IGNOREITEM				= "ACH_IGNOREITEM";
    public const string ACH_HOLEINITEM				= "ACH_HOLEINITEM";
    public const string ACH_ATOMICBOMBITEM			= "ACH_ATOMICBOMBITEM";
	
    public const string ACH_ARRIVED_TO_MOUNTAIN		= "ACH_ARRIVED_TO_MOUNTAIN";
    public const string ACH_ARRIVED_TO_SNOW_MOUNTAIN= "ACH_ARRIVED_TO_SNOW_MOUNTAIN";
    public const string ACH_CLEARED_ALL_STAGE		= "ACH_CLEARED_ALL_STAGE";
	
	/// <summary>
	/// Lists all 19 constants in declaration order, star milestones first, so code can loop over
	/// every ID. A new constant appears in this list only if it is added here as well.
	/// </summary>
	public static readonly string[] IDS = { 
		ACH_FIRST_STAR,
		ACH_GETSTAR_15,
		ACH_GETSTAR_30,
		ACH_GETSTAR_60,
		ACH_GETSTAR_90,
		ACH_GETSTAR_120,
		ACH_GETSTAR_150,
		ACH_GETSTAR_180,
		ACH_GETSTAR_210,
		ACH_GETSTAR_240,
		ACH_GET_ALL_STARS,
		ACH_MAGNETITEM,
		ACH_POWERUPITEM,
		ACH_IGNOREITEM,
		ACH_HOLEINITEM,
		ACH_ATOMICBOMBITEM,
		ACH_ARRIVED_TO_MOUNTAIN,
		ACH_ARRIVED_TO_SNOW_MOUNTAIN,
		ACH_CLEARED_ALL_STAGE,
	};
}
