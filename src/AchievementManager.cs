/*
 * Keeps the achievement progress found in the AchievementData components on its object. It loads
 * and saves that progress through SaveManager. Start builds the id lookup and restores saved
 * values, so post and unlock calls must come after Start. Points only grow through postPoint. A
 * popup is shown when a total first reaches clearPoint. Progress is saved when the app pauses or
 * quits.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AchievementBoard))]
[RequireComponent(typeof(AchievementPopup))]
public class AchievementManager : MonoBehaviour {
	/// <summary>実績取得時のポップアップ</summary>
	AchievementPopup achievementPop;
	/// <summary>実績盤</summary>
	AchievementBoard board;
	/// <summary>実績ポップアップ</summary>
	AchievementPopup popup;
	/// <summary>実績のデータ</summary>
	Dictionary<string, AchievementData> achievementDataHash;

	#region Public

	/// <summary>
	/// 実績表示
	/// </summary>
	public void showAchievementBoard(){
		board.showBoard();
	}
	/// <summary>
	/// 実績非表示
	/// </summary>
	public void hideAchievementBoard(){	
		board.hideBoard();
	}
	/// <summary>
	/// 特定実績の達成数を足し取得ポイントに達していたら取得、ポップアップを表示
	/// </summary>
	/// <param name="achieveID">加算したい実績ID</param>
	public void postGetAchivement(string achieveID) {
		if(achievementDataHash.ContainsKey(achieveID))
		{
			AchievementData data = achievementDataHash[achieveID];
			// Adds the full clearPoint at once, so any achievement that is not yet earned and has
			// currentPoint of zero or more becomes earned. For example, 1 plus 3 gives 4 against
			// clearPoint 3.
			postPoint( achieveID, data.clearPoint );
		}
		else
		{
			Debug.LogError("postPoint Achievement failed, Colud not found AchievementID :" + achieveID);
		}
	}
	/// <summary>
	/// 特定実績の達成数を足し取得ポイントに達していたら取得、ポップアップを表示
	/// </summary>
	/// <param name="achieveID">加算したい実績ID</param>
	/// <param name="point">加算したい値</param>
	public void postPoint(string achieveID, int point) {
		if(achievementDataHash.ContainsKey(achieveID))
		{
			AchievementData data = achievementDataHash[achieveID];
			// getFlag is read before the addition, so the popup fires only on the call that
			// crosses the threshold. With clearPoint 5 and 3 points, adding 2 gives 5 and shows
			// the popup. Adding 1 more gives 6, getFlag is already true, and no popup appears.
			bool getFlag = data.currentPoint >= data.clearPoint;
			data.currentPoint = data.currentPoint + point;
            Debug.Log("curretnPoint postPoint" + data.currentPoint);
			if (!getFlag && data.currentPoint >= data.clearPoint) {
				popup.popUp(data);
				Debug.Log("Achivement Get : " + data.title);
			}
		}
		else
		{
			Debug.LogError("postPoint Achievement failed, Colud not found AchievementID :" + achieveID);
		}
		
	}
	/// <summary>
	/// アンロック
	/// </summary>
	/// <param name="achieveID">Achieve I.</param>
	public void unlock(string achieveID) {
		if(achievementDataHash.ContainsKey(achieveID))
		{
			AchievementData data = achievementDataHash[achieveID];
			// Only turns locked off. Nothing in this class locks an achievement again.
			if (data.locked) {
				data.locked = false;
				Debug.Log("Achivement UnLocked : " + data.title);
			}
		}
		else
		{
			Debug.LogError("Unlock Achievement failed, Colud not found AchievementID :" + achieveID);
		}
		
	}
	/// <summary>
	/// 実績登録情報をリセット（デバッグ用）
	/// </summary>
	public void resetAchievementDatas(){
		// Clears every component, unlocks it, and writes the result straight away, so the reset
		// survives a restart.
		AchievementData[] datas = GetComponents<AchievementData>();
		foreach(AchievementData data in datas){
			data.currentPoint = 0;
			data.locked = false;
		}
		saveData();
	}

	#endregion
	#region Private
	private void Start() {
		loadData();
		board = GetComponent<AchievementBoard>();
		popup = GetComponent<AchievementPopup>();
	}

	private void OnApplicationPause(bool pause) {
		// Saves only when the app goes to the background, not when it comes back.
		if (pause) {
			saveData();
		}
	}

	private void OnApplicationQuit() {
		saveData();
	}

	private void loadData(){
		achievementDataHash = new Dictionary<string, AchievementData>();
		List<AchievementSaveData> saveData = Singleton<SaveManager>.Instance.loadAchievement();
		AchievementData[] datas = gameObject.GetComponents<AchievementData>();
		for (int i=0; i<datas.Length; i++) {
			// On a duplicate id the first component stays in the lookup. Later ones are logged,
			// but they still receive saved values below.
			if(!achievementDataHash.ContainsKey(datas[i].id))
			{
				achievementDataHash[datas[i].id] = datas[i];
			}
			else
			{
				Debug.LogError("Dulpicate AchievementID :" + datas[i].id);
			}
			//セーブデータはListのデータだから　検索
			foreach(AchievementSaveData data in saveData){
				if(data.id == datas[i].id){
					datas[i].currentPoint = data.currentPoint;
					datas[i].locked = data.locked;
					break;
				}
			}
		}
	}

	private void saveData(){
		// Writes one record for each AchievementData component, duplicates included, in component
		// order.
		AchievementData[] datas = gameObject.GetComponents<AchievementData>();
		System.Collections.Generic.List<AchievementSaveData> saveDatas = new System.Collections.Generic.List<AchievementSaveData>();
		foreach (AchievementData data in datas) {
			saveDatas.Add (new AchievementSaveData(data.id, data.currentPoint, data.locked));
		}
		Singleton<SaveManager>.Instance.saveAchievement (saveDatas);
	}
	#endregion
}
