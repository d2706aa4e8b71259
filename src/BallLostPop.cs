/*
 * Shows a pop-up under the GUI/Items child whenever the StageManager reports the player out of
 * bounds or in a water hazard, then notifies the StageManager once that pop-up object is
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class BallLostPop : MonoBehaviour {
	StageManager stageManager;
	GameObject GUIRoot;
	[SerializeField] GameObject obPopPrefab;
	[SerializeField] GameObject waterHazardPopPrefab;

	void Awake() {
		stageManager = GetComponent<StageManager>();
		GUIRoot = transform.FindChild("GUI/Items").gameObject;
	}

	/// <summary>
	/// Subscriptions are paired with OnDisable, so a disabled component gets no pop-up events.
	/// </summary>
	void OnEnable() {
		if (stageManager != null) {
			stageManager.onPlayerOBEvent += onPlayerOB;
			stageManager.onPlayerWaterHazardEvent += onPlayerWaterHazrd;
		}
	}

	void OnDisable() {
		if (stageManager != null) {
			stageManager.onPlayerOBEvent -= onPlayerOB;
			stageManager.onPlayerWaterHazardEvent -= onPlayerWaterHazrd;
		}
	}

	void onPlayerOB(GameObject player) {
		GameObject obj = NGUITools.AddChild(GUIRoot, obPopPrefab);
		MyCoroutine.start(waitPopFinished(obj));
	}

	void onPlayerWaterHazrd(GameObject player) {
		GameObject obj = NGUITools.AddChild(GUIRoot, waterHazardPopPrefab);
		MyCoroutine.start(waitPopFinished(obj));
	}

	/// <summary>
	/// Polls once per frame until Unity reports the pop-up destroyed, then calls onBallLostPopEnd.
	/// </summary>
	IEnumerator waitPopFinished(GameObject obj) {
		while (obj != null) {
			yield return 0;
		}
		stageManager.onBallLostPopEnd();
	}
}
