using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The stage list, read from the text asset Resources "LevelList" (one stage a line, stage 1
/// first), and each stage's progress, kept through SaveManager. Stage 1 is playable from the
/// start; a stage counts as cleared once its first star is won.
/// </summary>
public class LevelManager : Singleton<LevelManager> {

	private List<LevelData> levels;

	protected override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}

	public int maxStageNumber()
	{
		return levelList().Count;
	}

	/// <summary>
	/// Null outside 1..maxStageNumber or for a line of the list that could not be read.
	/// </summary>
	public LevelData getStageLevelData(int stageNum)
	{
		if(stageNum < 1 || stageNum > maxStageNumber()){
			return null;
		}
		return levelList()[stageNum - 1];
	}

	public BGM_TAG getStageBGM(int stageNum)
	{
		LevelData data = getStageLevelData(stageNum);
		return (data == null) ? BGM_TAG.NONE : data.bgm;
	}

	/// <summary>
	/// A new object each call, read from the save; null outside 1..maxStageNumber.
	/// </summary>
	public StageSaveData getStageScoreData(int stageNum)
	{
		if(stageNum < 1 || stageNum > maxStageNumber()){
			return null;
		}
		StageSaveData data = Singleton<SaveManager>.Instance.loadStageData(stageNum);
		if(data == null){
			data = new StageSaveData();
			data.playable = (stageNum == 1);
		}
		return data;
	}

	public void setStageScoreData(int stageNum, StageSaveData data)
	{
		if(stageNum < 1 || stageNum > maxStageNumber() || data == null){
			return;
		}
		Singleton<SaveManager>.Instance.saveStageData(stageNum, data);
	}

	public bool allStageCleared()
	{
		return maxStageNumber() > 0 && Array.TrueForAll(allScores(), d => d.star1);
	}

	public int getTotalScore()
	{
		int total = 0;
		foreach(StageSaveData d in allScores()){ total += d.highScore; }
		return total;
	}

	public int getTotalStarCount()
	{
		int count = 0;
		foreach(StageSaveData d in allScores()){
			count += (d.star1 ? 1 : 0) + (d.star2 ? 1 : 0) + (d.star3 ? 1 : 0);
		}
		return count;
	}

	public int getStarCompCount()
	{
		int count = 0;
		foreach(StageSaveData d in allScores()){ count += d.starComp ? 1 : 0; }
		return count;
	}

	/// <summary>
	/// The highest stage cleared, 0 when none is.
	/// </summary>
	public int currentMaxClearedStageNumber()
	{
		StageSaveData[] scores = allScores();
		for(int i = scores.Length; i >= 1; i--){
			if(scores[i - 1].star1){
				return i;
			}
		}
		return 0;
	}

	private StageSaveData[] allScores()
	{
		StageSaveData[] scores = new StageSaveData[maxStageNumber()];
		for(int i = 0; i < scores.Length; i++){
			scores[i] = getStageScoreData(i + 1);
		}
		return scores;
	}

	/// <summary>
	/// Read on first use, so callers need not wait for this object to wake. Each line is
	/// "levelName,bgm,mainType,mainTarget,sub1Type,sub1Target,sub2Type,sub2Target,balls" with the
	/// enum names of BGM_TAG, MISSION_TYPE, SUB_MISSION_TYPE and BALL_TYPE, the balls split by
	/// spaces; blank lines and lines starting with '#' are skipped.
	/// </summary>
	private List<LevelData> levelList()
	{
		if(levels != null){
			return levels;
		}
		levels = new List<LevelData>();
		TextAsset listAsset = Resources.Load<TextAsset>("LevelList");
		if(listAsset == null){
			Debug.LogError("LevelManager : LevelList not found");
			return levels;
		}
		foreach(string raw in listAsset.text.Split('\n')){
			string line = raw.Trim();
			if(line.Length == 0 || line[0] == '#'){
				continue;
			}
			// A bad line still takes its stage number, so the later stages keep theirs.
			LevelData data = null;
			try{
				string[] v = line.Split(',');
				data = new LevelData();
				data.levelName = v[0].Trim();
				data.bgm = (BGM_TAG)Enum.Parse(typeof(BGM_TAG), v[1].Trim());
				data.mainMission.type = (MISSION_TYPE)Enum.Parse(typeof(MISSION_TYPE), v[2].Trim());
				data.mainMission.target = int.Parse(v[3].Trim());
				data.subMission1.type = (SUB_MISSION_TYPE)Enum.Parse(typeof(SUB_MISSION_TYPE), v[4].Trim());
				data.subMission1.target = int.Parse(v[5].Trim());
				data.subMission2.type = (SUB_MISSION_TYPE)Enum.Parse(typeof(SUB_MISSION_TYPE), v[6].Trim());
				data.subMission2.target = int.Parse(v[7].Trim());
				string[] balls = v[8].Split(new char[]{ ' ' }, StringSplitOptions.RemoveEmptyEntries);
				data.balls = Array.ConvertAll(balls, b => (BALL_TYPE)Enum.Parse(typeof(BALL_TYPE), b));
			}catch(Exception e){
				Debug.LogError("LevelManager : bad LevelList line [" + line + "] " + e.Message);
				data = null;
			}
			levels.Add(data);
		}
		return levels;
	}
}
