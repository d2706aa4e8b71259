/*
 * Shows the achievement list on screen using the NGUI helpers. showBoard puts a board prefab under
 * a tagged GUI root and hands it every AchievementData on this object. The board UI later calls
 * showEndCall, which lets the board be opened again.
 */
using UnityEngine;
using System;

public class AchievementBoard : MonoBehaviour {
	#region Variable
	#region Property
	[SerializeField]
	private AchievementBoardUI boardPrefab;
	[SerializeField]
	private AchievementBoardItem boardItemPrefab;
	[SerializeField]
	private string guiRootTag;
	#endregion
	private GameObject boardObject;
	private bool showingBoard = false;
	#endregion
	
	#region Method
	#region LifeCycle
	#endregion
	#region Public
	/// <summary>
	/// 実績表示
	/// </summary>
	public void showBoard(){
		if (showingBoard) {
			return;
		}
		// A missing root only logs an error and leaves showingBoard false, so a later call can try
		// again.
		GameObject root = GameObject.FindGameObjectWithTag(guiRootTag);
		if (root == null) {
			Debug.LogError("GUI Rooot Object Not Find : Tag[" + guiRootTag + "]");
			return;
		}
		boardObject = NGUITools.AddChild(root, boardPrefab.gameObject);
		// Raises the depth of the new board's widgets by 100 so it draws above the UI already
		// under the root.
		NGUITools.AdjustDepth(boardObject, 100);
		AchievementData[] datas = GetComponents<AchievementData>();
		boardObject.GetComponent<AchievementBoardUI>().show(datas, boardItemPrefab, showEndCall);
		showingBoard = true;
	}
	/// <summary>
	/// 実績非表示
	/// </summary>
	public void hideBoard(){
		// hideBoard only asks the UI to hide. showingBoard stays true until the UI calls
		// showEndCall.
		if(!showingBoard){
			return;
		}
		boardObject.GetComponent<AchievementBoardUI>().hide();
	}
	#endregion
	
	#region PrivateView
	#endregion
	#region CallBack
	private void showEndCall(){
		showingBoard = false;
	}
	#endregion
	#endregion
}
