/*
 * Shows the time left on the HeartManager timer in a UILabel. It refreshes about every 0.1 seconds
 * of game time while enabled and while the application is not paused.
 */
using UnityEngine;

public class DispHeartTimer : MonoBehaviour {

	private UILabel label;
	private HeartManager heartMng;

	private bool stop;

	private float deltaTime;


	// Use this for initialization
	void Awake () {
		label = GetComponent<UILabel>();
		heartMng = Singleton<HeartManager>.Instance;
	}

	void Start () {
		stop = false;
	}

	void OnEnable () {
		stop = false;
	}
	void OnDisable () {
		stop = true;
	}

	void OnApplicationPause(bool pause) {
		if (pause) {
			stop = true;
		} else {
			stop = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if (stop) {
			return;
		}
		deltaTime += Time.deltaTime;
		if (deltaTime > 0.1f) {
			deltaTime = 0;
			if (heartMng.isTimerActive()) {
				System.TimeSpan t = heartMng.getRemainingTime();
				// TotalHours is floored so spans over a day keep full hours, e.g. 26h 5m 3s shows
				// "+26:05:03". Under an hour it shows "+05:03".
				int hour = (int)System.Math.Floor(t.TotalHours);
				int minute = t.Minutes;
				int second = t.Seconds;
				// A zero or negative span has no positive part, so the label is cleared.
				if (hour > 0 || minute > 0 || second > 0) {
					if (hour > 0) {
						label.text = string.Format("+{0:00}:{1:00}:{2:00}", hour, minute, second);
					} else {
						label.text = string.Format("+{0:00}:{1:00}", minute, second);
					}
				} else {
					label.text = string.Empty;
				}
			} else {
				label.text = string.Empty;
			}
		}
	}
}
