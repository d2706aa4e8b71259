/// <summary>
/// One stage of the level list: its layout name (Resources "Level/levelName"), music, missions
/// and the balls it gives, in order.
/// </summary>
public class LevelData
{
	public class MainMission
	{
		public MISSION_TYPE type;
		public int target;
	}

	public class SubMission
	{
		public SUB_MISSION_TYPE type;
		public int target;
	}

	public string levelName = string.Empty;
	public BGM_TAG bgm = BGM_TAG.STAGE_1;
	public MainMission mainMission = new MainMission();
	public SubMission subMission1 = new SubMission();
	public SubMission subMission2 = new SubMission();
	public BALL_TYPE[] balls = new BALL_TYPE[0];
}
