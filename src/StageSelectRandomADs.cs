/*
 * Shows a cut-in ad once, dispADsDelay seconds after the scene starts, with a chance set by
 * STAGESELECT_ADS_SHOW_RAITO. No ad is shown when the previous scene was TitleScene or "None".
 */
using UnityEngine;

public class StageSelectRandomADs : MonoBehaviour {

	private bool disp;

	private float deltaTime;

	[SerializeField]
	private float dispADsDelay = 2f;

	// Use this for initialization
	void Awake () {
	
	}

	void Start () {

		if (Singleton<GameStateManager>.Instance.preSceneName == "TitleScene"
		    || Singleton<GameStateManager>.Instance.preSceneName == "None") {
			return;
		}
		// The integer Random.Range excludes its max, so ran is 0–100, and a setting of 30 gives 31
		// chances in 101.
		int ran = Random.Range(0,101);
		if (ran <= Constants.Setting.STAGESELECT_ADS_SHOW_RAITO) {
			disp = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (disp) {
			deltaTime += Time.deltaTime;
			if (deltaTime > dispADsDelay) {
		        Singleton<ShowADsManager>.Instance.showCutinView();
				disp = false;
			}
		}
	}

	private void cutinEndCall() {

	}
}
