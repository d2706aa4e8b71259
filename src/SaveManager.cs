using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Keeps the player's data in PlayerPrefs, one text value per key, written through at once so it
/// survives a restart. A missing key gives the default; a value that cannot be read gives the
/// default and ERROR/SAVEDATA_READ_FAILED; a failed write gives ERROR/SAVEDATA_WRITE_FAILED.
/// </summary>
public class SaveManager : Singleton<SaveManager> {

	protected override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}

	//////////// settings ////////////

	// Sound is on until the player turns it off.
	public void saveBGM(bool on){ saveInt("BGM", on ? 1 : 0); }
	public bool loadBGM(){ return loadInt("BGM", 1) != 0; }
	public void saveSE(bool on){ saveInt("SE", on ? 1 : 0); }
	public bool loadSE(){ return loadInt("SE", 1) != 0; }

	//////////// hearts ////////////

	// A first run starts with full hearts.
	public void saveHeartCount(int count){ saveInt("HeartCount", count); }
	public int loadHeartCount(){ return loadInt("HeartCount", Constants.Setting.HEART_MAX); }

	public void saveHeartTimer(DateTime time){ saveDate("HeartTimer", time); }
	public DateTime loadHeartTimer(){ return loadDate("HeartTimer", DateTime.Now); }

	//////////// coins and login bonus ////////////

	public void saveCoin(int coin){ saveInt("Coin", coin); }
	public int loadCoin(){ return loadInt("Coin", 0); }

	// MinValue means no bonus was ever given.
	public void saveLoginBonusDate(DateTime date){ saveDate("LoginBonusDate", date); }
	public DateTime loadLoginBonusDate(){ return loadDate("LoginBonusDate", DateTime.MinValue); }

	//////////// ranking sign-in ////////////

	public void saveLoginRanking(bool login){ saveInt("LoginRanking", login ? 1 : 0); }
	public bool loadLoginRanking(){ return loadInt("LoginRanking", 0) != 0; }

	//////////// items ////////////

	public void saveItemCount(SPECIAL_ITEMS item, int count){ saveInt("Item_" + item, count); }
	public int loadItemCount(SPECIAL_ITEMS item){ return loadInt("Item_" + item, 0); }

	//////////// stage progress ////////////

	/// <summary>
	/// "Stage_N" holds "playable,starComp,star1,star2,star3,highScore", flags as 0 or 1.
	/// </summary>
	public void saveStageData(int stageNum, StageSaveData data)
	{
		write("Stage_" + stageNum, string.Join(",", new string[]{ flag(data.playable), flag(data.starComp),
			flag(data.star1), flag(data.star2), flag(data.star3), num(data.highScore) }));
	}

	/// <summary>
	/// Null when the stage was never saved or its value cannot be read.
	/// </summary>
	public StageSaveData loadStageData(int stageNum)
	{
		string key = "Stage_" + stageNum;
		string s = read(key);
		if(s == null){
			return null;
		}
		string[] v = s.Split(',');
		int[] n = new int[6];
		if(v.Length != 6 || !parseAll(v, n)){
			readFailed(key);
			return null;
		}
		StageSaveData data = new StageSaveData();
		data.playable = n[0] != 0;
		data.starComp = n[1] != 0;
		data.star1 = n[2] != 0;
		data.star2 = n[3] != 0;
		data.star3 = n[4] != 0;
		data.highScore = n[5];
		return data;
	}

	//////////// achievements ////////////

	/// <summary>
	/// One line per entry, "id,currentPoint,locked"; each entry is rebuilt through the
	/// three-argument constructor, the only one AchievementSaveData has.
	/// </summary>
	public void saveAchievement(List<AchievementSaveData> list)
	{
		List<string> lines = new List<string>();
		foreach(AchievementSaveData d in list){
			lines.Add(d.id + "," + num(d.currentPoint) + "," + flag(d.locked));
		}
		write("Achievement", string.Join("\n", lines.ToArray()));
	}

	public List<AchievementSaveData> loadAchievement()
	{
		List<AchievementSaveData> list = new List<AchievementSaveData>();
		string s = read("Achievement");
		if(string.IsNullOrEmpty(s)){
			return list;
		}
		foreach(string line in s.Split('\n')){
			string[] v = line.Split(',');
			int[] n = new int[2];
			if(v.Length != 3 || !parseAll(new string[]{ v[1], v[2] }, n)){
				readFailed("Achievement");
				return new List<AchievementSaveData>();
			}
			list.Add(new AchievementSaveData(v[0], n[0], n[1] != 0));
		}
		return list;
	}

	//////////// reading and writing ////////////

	private static string flag(bool b){ return b ? "1" : "0"; }
	private static string num(int i){ return i.ToString(CultureInfo.InvariantCulture); }

	private static bool parseAll(string[] v, int[] n)
	{
		for(int i = 0; i < v.Length; i++){
			if(!int.TryParse(v[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out n[i])){
				return false;
			}
		}
		return true;
	}

	private void saveInt(string key, int value){ write(key, num(value)); }

	private int loadInt(string key, int def)
	{
		string s = read(key);
		int v;
		if(s == null){
			return def;
		}
		if(!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v)){
			readFailed(key);
			return def;
		}
		return v;
	}

	// Dates keep their round-trip text, e.g. "2015-04-01T09:30:00.0000000+09:00".
	private void saveDate(string key, DateTime date){ write(key, date.ToString("o", CultureInfo.InvariantCulture)); }

	private DateTime loadDate(string key, DateTime def)
	{
		string s = read(key);
		DateTime v;
		if(s == null){
			return def;
		}
		if(!DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out v)){
			readFailed(key);
			return def;
		}
		return v;
	}

	// The stored text, or null when the key is absent or the store cannot be read.
	private string read(string key)
	{
		try{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : null;
		}catch(Exception){
			readFailed(key);
			return null;
		}
	}

	private void readFailed(string key)
	{
		Debug.LogError("SaveManager read failed [" + key + "]");
		// ERROR/SAVEDATA_READ_FAILED
		sendError(2313);
	}

	private void write(string key, string value)
	{
		try{
			PlayerPrefs.SetString(key, value);
			PlayerPrefs.Save();
		}catch(Exception e){
			Debug.LogError("SaveManager write failed [" + key + "] " + e.Message);
			// ERROR/SAVEDATA_WRITE_FAILED
			sendError(2312);
		}
	}

	private void sendError(int eventID)
	{
		if(Singleton<FsmEventConnection>.Instance != null){
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(eventID, 0);
		}
	}
}
