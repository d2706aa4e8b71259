using UnityEngine;

public class SEPlayer : MonoBehaviour {
	public SE_TAG SEFile;
	public float delay;

	private float timer;
	

	// Use this for initialization
	private void Start () {
		// A delay of zero or less plays at Start. Disabling stops Update, so the sound plays only
		// once.
		if (delay <= 0) {
			AudioManager.Instance.playSE(SEFile);
			enabled = false;
		}
	}
	
	// Update is called once per frame
	private void Update () {
		timer += Time.deltaTime;
		if (timer>delay) {
			AudioManager.Instance.playSE(SEFile);
			enabled = false;
		}
	}
}
