using UnityEngine;

/// <summary>
/// Rewards are coins earned outside the game through a reward-ad service (the coin shop's
/// REWARD_BUTTON, REWARD/GET). No such service is part of this build, so initialize only marks the
/// manager ready and no reward is ever given.
/// </summary>
public class RewardManager : Singleton<RewardManager> {

	private bool initialized = false;

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	public void initialize(){
		if(initialized){
			return;
		}
		initialized = true;
		Debug.Log("RewardManager initialize: no reward service");
	}
}
