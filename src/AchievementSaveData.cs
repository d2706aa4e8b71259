/*
 * Saved form of one achievement: its id, point total and locked flag, passed to SaveManager.
 */
using UnityEngine;
using System.Xml.Serialization;

public class AchievementSaveData{
	public string id = string.Empty;
	public int currentPoint = 0;
	public bool locked = true;

	public AchievementSaveData(string _id, int _point, bool _locked){
        id = _id;
        currentPoint = _point;
		locked = _locked;
	}
}
