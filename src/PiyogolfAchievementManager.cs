/*
 * Turns game progress into achievement IDs and passes them to the AchievementManager on the same
 * GameObject, which Awake caches. Callers report star totals, cleared stage numbers or used items.
 * Every threshold the value meets is posted, so one call can post several IDs and a repeated call
 * posts the same IDs again.
 */
using UnityEngine;

[RequireComponent(typeof(AchievementManager))]
public class PiyogolfAchievementManager : Singleton<PiyogolfAchievementManager> {
    AchievementManager achManager;

	/// <summary>
	/// The thresholds add up: 65 stars posts ACH_FIRST_STAR together with the 15, 30 and 60 IDs,
	/// and 270 or more posts all eleven.
	/// </summary>
	public void postStarNum(int totalStarNum, int compStartNum)
	{
		if(totalStarNum >= 1){
    		achManager.postGetAchivement("ACH_FIRST_STAR");
		}
		
		if(totalStarNum >= 15){
    		achManager.postGetAchivement("ACH_GETSTAR_15");
		}
		if(totalStarNum >= 30){
    		achManager.postGetAchivement("ACH_GETSTAR_30");
		}
		if(totalStarNum >= 60){
    		achManager.postGetAchivement("ACH_GETSTAR_60");
		}
		if(totalStarNum >= 90){
    		achManager.postGetAchivement("ACH_GETSTAR_90");
		}
		if(totalStarNum >= 120){
    		achManager.postGetAchivement("ACH_GETSTAR_120");
		}
		if(totalStarNum >= 150){
    		achManager.postGetAchivement("ACH_GETSTAR_150");
		}
		if(totalStarNum >= 180){
    		achManager.postGetAchivement("ACH_GETSTAR_180");
		}
		if(totalStarNum >= 210){
    		achManager.postGetAchivement("ACH_GETSTAR_210");
		}
		if(totalStarNum >= 240){
    		achManager.postGetAchivement("ACH_GETSTAR_240");
		}
		if(totalStarNum >= 270){
    		achManager.postGetAchivement("ACH_GET_ALL_STARS");
		}
	}
	
	/// <summary>
	/// Stage 75 posts the mountain and snow mountain IDs but not the all-stages one, which needs
	/// stage 90.
	/// </summary>
	public void postStageClear(int stageNum)
	{
		if(stageNum >= 40){
    		achManager.postGetAchivement("ACH_ARRIVED_TO_MOUNTAIN");
		}
		if(stageNum >= 70){
    		achManager.postGetAchivement("ACH_ARRIVED_TO_SNOW_MOUNTAIN");
		}
		
		if(stageNum >= 90){
    		achManager.postGetAchivement("ACH_CLEARED_ALL_STAGE");
		}
	}
	
	/// <summary>
	/// Each item maps to its own ID; items other than these five post nothing.
	/// </summary>
	public void postItemUsed(SPECIAL_ITEMS item)
	{
		if(item == SPECIAL_ITEMS.POWERUP_ITEM){
    		achManager.postGetAchivement("ACH_POWERUPITEM");
		}
		if(item == SPECIAL_ITEMS.MAGNET_ITEM){
    		achManager.postGetAchivement("ACH_MAGNETITEM");
		}
		if(item == SPECIAL_ITEMS.IGNORE_ITEM){
    		achManager.postGetAchivement("ACH_IGNOREITEM");
		}
		if(item == SPECIAL_ITEMS.HOLEIN_ITEM){
    		achManager.postGetAchivement("ACH_HOLEINITEM");
		}
		if(item == SPECIAL_ITEMS.ATOMICBOMB_ITEM){
    		achManager.postGetAchivement("ACH_ATOMICBOMBITEM");
		}
	}
	
	public void viewAchievementBoard(){
		achManager.showAchievementBoard();
	}
	
	public void resetAchievementDatas(){
		achManager.resetAchievementDatas();
	}
    protected override void Awake()
    {
        base.Awake();
        
        // RequireComponent makes Unity add AchievementManager along with this component, so this
        // lookup finds it.
        achManager = GetComponent<AchievementManager>();
    }
}
