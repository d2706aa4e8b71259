/*
 * Moves a stage-select icon along the iTweenPath named HiyokoMovePath. stageNodeNumber maps
 * 1-based stage numbers to node indices on that path. move copies the nodes between the current
 * and target node, in either direction, and tweens the icon over them with iTween, while
 * setPosition jumps without animation. isMoving stays true from move until iTween's oncomplete
 * calls movingEndCall.
 */
using UnityEngine;
using System.Collections;

public class SelectIconMove : MonoBehaviour {

	private const string pathName = "HiyokoMovePath";

	public Transform iconSprite;

	private Vector3[] pathData;	

	public int[] stageNodeNumber;

	public bool isMoving {get; private set;}

	[Range(0.01f,1f)]
	public float moveTime = 0.3f;

	/// <summary>
	/// 1-based stage number. move and setPosition both refuse to run while it falls outside
	/// stageNodeNumber.
	/// </summary>
	private int crrentStage = 1;

	void Awake() {
		pathData = iTweenPath.GetPath(pathName);
		if (pathData.Length > 0) {
			iconSprite.position = pathData[0];
		}
		isMoving = false;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void move(int stageNum) {
		if (isMoving
			|| stageNodeNumber.Length == 0
			|| stageNum < 1 || stageNum > stageNodeNumber.Length
			|| crrentStage < 1 || crrentStage > stageNodeNumber.Length) {
			Debug.LogError("SelectIcon Move Error");
			return ;
		}
		int moveFrom = stageNodeNumber[crrentStage-1];
		if (moveFrom < 0 || moveFrom >= pathData.Length) {
			return ;
		}
		int moveTo = stageNodeNumber[stageNum-1];
		if (moveTo < 0 || moveTo >= pathData.Length) {
			return ;
		}
		if (moveFrom == moveTo) {
			return ;
		}

		// e.g. node 2 to node 5 gives pathCount 3, path [2,3,4,5] and a tween time of 3 ×
		// moveTime. Going back from 5 to 2 lists [5,4,3,2].
		int pathCount = Mathf.Abs(moveTo - moveFrom);
		Vector3[] path = new Vector3[pathCount+1];
		if (moveFrom < moveTo) {
			for (int i = 0 ; i <= pathCount ; i ++) {
				path[i] = pathData[moveFrom+i];
			}
		} else {
			for (int i = 0 ; i <= pathCount ; i ++) {
				path[i] = pathData[moveFrom-i];
			}
		}

		isMoving = true;
		Hashtable hash = new Hashtable();
		hash.Add("path", path);
		hash.Add("easeType", iTween.EaseType.linear);
		hash.Add("time", moveTime * pathCount);
		hash.Add("oncomplete", "movingEndCall");
		hash.Add("oncompletetarget", this.gameObject);
		iTween.MoveTo(iconSprite.gameObject, hash);

		crrentStage = stageNum;

		// Flips the icon horizontally for moves toward higher node indices. movingEndCall flips it
		// back when scale x is negative.
		if (moveFrom < moveTo) {
			iconSprite.localScale = new Vector3(- iconSprite.localScale.x, iconSprite.localScale.y);
		}
	}

	public void setPosition(int stageNum) {
		if (isMoving
			|| stageNodeNumber.Length == 0
			|| stageNum < 1 || stageNum > stageNodeNumber.Length
			|| crrentStage < 1 || crrentStage > stageNodeNumber.Length) {
			Debug.LogError("SelectIcon Move Error : goto " + stageNum);
			return ;
		}
		int position = stageNodeNumber[stageNum-1];
		Vector3 destinaion = pathData[position];
		iconSprite.position = destinaion;
		crrentStage = stageNum;
	}

	void movingEndCall() {
		isMoving = false;

		if (iconSprite.localScale.x < 0) {
			iconSprite.localScale = new Vector3(- iconSprite.localScale.x, iconSprite.localScale.y);
		}
	}

}
