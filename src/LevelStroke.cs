using UnityEngine;

/// <summary>
/// The stroke count of the stage being played, kept on the StageManager object: one per shot.
/// </summary>
public class LevelStroke : MonoBehaviour {

	StageManager stageManager;

	public int stroke { get; private set; }

	void Awake(){
		stageManager = GetComponent<StageManager>();
	}

	void OnEnable(){
		stageManager.onPlayerShootEvent += onPlayerShoot;
	}

	void OnDisable(){
		stageManager.onPlayerShootEvent -= onPlayerShoot;
	}

	void onPlayerShoot( GameObject player, Vector2 shoot ){
		stroke++;
	}
}
