/*
 * Draws two IMGUI buttons that set up the assigned StageButton as stage 1 or play its clear
 * motion.
 */
using UnityEngine;

public class _testStageClear : MonoBehaviour {

	public StageButton stage;

	void OnGUI() {
		if (GUI.Button(new Rect (100,100, 200, 80), "Setup")) {
			stage.setupButton(1);
		}
		if (GUI.Button(new Rect (100,200, 200, 80), "clear")) {
			stage.stageClear();
		}
	}
}
