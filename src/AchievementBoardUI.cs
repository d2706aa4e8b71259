using UnityEngine;
using System;

/// <summary>
/// The achievement board: one AchievementBoardItem per achievement, listed down from itemRoot.
/// hide, which the board's close button calls, removes it and calls back the opener.
/// </summary>
public class AchievementBoardUI : MonoBehaviour {
	[SerializeField]
	private GameObject itemRoot;
	[SerializeField]
	private float itemSpace = 100f;

	private Action showEndCallBack;

	public void show(AchievementData[] datas, AchievementBoardItem itemPrefab, Action callback) {
		showEndCallBack = callback;
		GameObject root = itemRoot != null ? itemRoot : gameObject;
		for (int i = 0; i < datas.Length; i++) {
			GameObject obj = NGUITools.AddChild(root, itemPrefab.gameObject);
			obj.transform.localPosition = new Vector3(0, -itemSpace * i, 0);
			obj.GetComponent<AchievementBoardItem>().init(datas[i]);
		}
		gameObject.SetActive(true);
	}

	public void hide() {
		if (showEndCallBack != null) {
			showEndCallBack();
			showEndCallBack = null;
		}
		Destroy(gameObject);
	}
}
